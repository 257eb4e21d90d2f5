// The host's part of the engine stand-in, not a Unity API: it holds the scene builders, loads scene
// 0 and runs frames on a fixed simulated step, so a run needs no clock and comes out the same every
// time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Seconds of game time a frame, 1/60 unless a caller sets another.
		/// </summary>
		public static float step = 1f / 60f;
		private static List<Action> scenes = new List<Action> ();
		public static List<GameObject> roots = new List<GameObject> ();
		public static bool quit;
		internal static int pendingLevel = -1;
		internal static AsyncOperation pendingAsync;
		internal static Action pendingCapture;
		private static List<Coroutine> coroutines = new List<Coroutine> ();
		private static int frameCount;

		/// <summary>
		/// Starts afresh with these scene builders and loads scene 0. Each builder makes its objects
		/// inactive, sets their fields, then activates them.
		/// </summary>
		public static void Start (params Action[] builders)
		{
			step = 1f / 60f;
			scenes = new List<Action> (builders);
			roots.Clear ();
			coroutines.Clear ();
			pendingLevel = -1;
			pendingAsync = null;
			pendingCapture = null;
			quit = false;
			frameCount = 0;
			Time.Reset ();
			Random.generator = new System.Random (0);
			AudioListener.pause = false;
			Social.Active = null;
			Load (0);
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / step) && !quit; i++) {
				Frame ();
			}
		}

		public static void Frame ()
		{
			Time.Advance (step);
			if (pendingCapture != null) {
				pendingCapture ();
				pendingCapture = null;
			}
			Each (b => {
				if (!b.started) {
					b.started = true;
					b.Send ("Start");
				}
			});
			Each (b => {
				if (b.started) {
					b.Send ("Update");
				}
			});
			Resume (c => c.wait == null ? c.frame < frameCount
				: c.wait is WaitForSeconds && Time.scaledTime >= c.resumeAt - 1e-6);
			Each (b => {
				if (b.started) {
					b.Send ("LateUpdate");
				}
			});
			Resume (c => c.wait is WaitForEndOfFrame);
			if (pendingAsync != null) {
				pendingAsync.progress += 0.25f;
				if (pendingAsync.progress >= 1f) {
					pendingLevel = pendingAsync.level;
					pendingAsync.isDone = true;
					pendingAsync = null;
				}
			}
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load (level);
			}
			frameCount++;
		}

		/// <summary>
		/// Unloads the scene (OnDisable, coroutines stopped, objects gone) and builds scene i.
		/// </summary>
		private static void Load (int i)
		{
			List<GameObject> old = new List<GameObject> (roots);
			foreach (GameObject root in old) {
				Destroy (root);
			}
			foreach (GameObject root in old) {
				root.Refresh ();
			}
			roots.Clear ();
			scenes[i] ();
		}

		private static void Destroy (GameObject go)
		{
			go.destroyed = true;
			foreach (Transform child in go.transform.children) {
				Destroy (child.gameObject);
			}
		}

		/// <summary>
		/// Calls the action on every behaviour that is enabled and active, parents first.
		/// </summary>
		internal static void Each (Action<MonoBehaviour> action)
		{
			foreach (GameObject root in roots.ToArray ()) {
				Each (root, action);
			}
		}

		private static void Each (GameObject go, Action<MonoBehaviour> action)
		{
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.on && b.enabled) {
					action (b);
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Each (child.gameObject, action);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines) {
				if (c.owner == owner && (name == null || c.name == name)) {
					c.done = true;
				}
			}
		}

		private static void Step (Coroutine c)
		{
			if (!c.routine.MoveNext ()) {
				c.done = true;
			}
			if (c.done) {
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frameCount;
			if (c.wait is WaitForSeconds) {
				c.resumeAt = Time.scaledTime + ((WaitForSeconds)c.wait).seconds;
			}
		}

		private static void Resume (Predicate<Coroutine> ready)
		{
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.done && ready (c)) {
					Step (c);
				}
			}
			coroutines.RemoveAll (c => c.done);
		}
	}
}
