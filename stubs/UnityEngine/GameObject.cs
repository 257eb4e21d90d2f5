// Stand-in for the Unity engine's objects: a plain version of GameObject, Component, Transform and
// Behaviour with Unity's names, so the game's scripts run on this machine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			transform.gameObject = this;
			Host.roots.Add (this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) {
				return;
			}
			activeSelf = value;
			Refresh ();
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour) {
				((MonoBehaviour)c).Sync ();
			}
			return c;
		}

		/// <summary>
		/// Sends Awake, OnEnable and OnDisable down the tree where the activity changed. Each
		/// behaviour checks the state as it is when it is reached, so a handler that activates or
		/// deactivates objects meanwhile sends no message twice.
		/// </summary>
		internal void Refresh ()
		{
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					((MonoBehaviour)c).Sync ();
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Refresh ();
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component, IEnumerable
	{
		private Transform mParent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation = Quaternion.AngleAxis (0, Vector3.forward);

		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null) {
					mParent.children.Remove (this);
				} else {
					Host.roots.Remove (gameObject);
				}
				mParent = value;
				if (value != null) {
					value.children.Add (this);
				} else {
					Host.roots.Add (gameObject);
				}
				gameObject.Refresh ();
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.GetEnumerator ();
		}
	}
}
