// A plain stand-in for the Unity engine, not Unity: the frame loop, time, input and coroutines, and
// the calls that the host makes to run them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Engine {

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static bool tapped;
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
			public int resumeFrame;
		}

		/// <summary>
		/// Makes an object built by the host, with its children, an asset such as a prefab: it is
		/// copied, but takes no part in the frames.
		/// </summary>
		public static void Asset (GameObject obj) {
			obj.asset = true;
			foreach (Transform child in obj.transform.children) Asset (child.gameObject);
		}

		/// <summary>
		/// A tap on the screen: Input.GetMouseButtonDown(0) is true in the next frame.
		/// </summary>
		public static void Tap () {
			tapped = true;
		}

		/// <summary>
		/// Destroys every object, so that a new scene can be built.
		/// </summary>
		public static void Clear () {
			foreach (GameObject obj in objects.ToArray ()) Remove (obj);
			destroys.Clear ();
			routines.Clear ();
			Physics.Clear ();
			Time.time = 0;
			tapped = false;
		}

		/// <summary>
		/// Runs a frame of the given length: Starts, physics, Updates, coroutines and due Destroys.
		/// </summary>
		public static void Frame (float seconds) {
			frame++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			Input.mouseDown = tapped;
			tapped = false;

			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ()) {
				if (behaviour.Alive && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send ("Start");
				}
			}
			Physics.Step (seconds);
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ()) {
				if (behaviour.Alive && behaviour.started) behaviour.Send ("Update");
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.owner.Alive) {
					routines.Remove (routine);
				} else if (frame >= routine.resumeFrame && Time.time >= routine.resumeAt) {
					Resume (routine);
				}
			}
			foreach ((GameObject obj, float at) due in destroys.ToArray ()) {
				if (due.at <= Time.time) {
					destroys.Remove (due);
					Remove (due.obj);
				}
			}
		}

		// The components of type T on the scene's active objects.
		internal static List<T> Live<T> () {
			List<T> found = new List<T> ();
			foreach (GameObject obj in objects) {
				if (obj.asset || !obj.ActiveInHierarchy) continue;
				foreach (Component component in obj.components) {
					if (component is T t) found.Add (t);
				}
			}
			return found;
		}

		// A coroutine runs at once up to its first yield.
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Resume (routine);
		}

		static void Resume (Routine routine) {
			if (!routine.steps.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeFrame = frame + 1;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		static void Remove (GameObject obj) {
			if (obj.destroyed) return;
			obj.destroyed = true;
			objects.Remove (obj);
			foreach (Transform child in obj.transform.children.ToArray ()) Remove (child.gameObject);
			obj.transform.parent = null;
		}
	}

	public static class Time {

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {

		internal static bool mouseDown;

		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute {
	}
}
