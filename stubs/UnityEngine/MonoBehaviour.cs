// Stand-in for Unity's MonoBehaviour: its messages (Awake, OnEnable, OnDisable, Start, Update,
// LateUpdate) are found by name as the scripts write them, and its coroutines run on Host's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		private static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		private bool awoken;
		internal bool on;
		internal bool started;

		/// <summary>
		/// Awake once, when first active in the hierarchy; then OnEnable or OnDisable whenever that
		/// changes, never twice in a row. Going inactive stops the coroutines.
		/// </summary>
		internal void Sync ()
		{
			if (gameObject.activeInHierarchy && !on) {
				if (!awoken) {
					awoken = true;
					Send ("Awake");
					if (on || !gameObject.activeInHierarchy) {
						return;
					}
				}
				on = true;
				Send ("OnEnable");
			} else if (!gameObject.activeInHierarchy && on) {
				on = false;
				Host.StopCoroutines (this, null);
				Send ("OnDisable");
			}
		}

		internal void Send (string message)
		{
			MethodInfo method = Method (message);
			if (method != null) {
				method.Invoke (this, null);
			}
		}

		private MethodInfo Method (string name)
		{
			string key = GetType ().FullName + "." + name;
			MethodInfo method;
			if (!messages.TryGetValue (key, out method)) {
				method = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			return method;
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartCoroutine (this, null, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return Host.StartCoroutine (this, methodName, (IEnumerator)Method (methodName).Invoke (this, null));
		}

		public void StopCoroutine (string methodName)
		{
			Host.StopCoroutines (this, methodName);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class AsyncOperation
	{
		internal int level;

		public float progress { get; internal set; }

		public bool isDone { get; internal set; }
	}
}
