// Stand-in for the Unity engine's player loop, which is not on this machine: it wakes, starts and
// updates the behaviours, runs coroutines and Invokes on game time, and loads scenes that the host
// builds in code. The rest is host side, for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
		}

		const float Step = 0.1f;

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static double time;
		internal static string levelToLoad;

		/// <summary>
		/// What the game asked of the device: OpenURL, LoadLevel, Quit and each Java call.
		/// </summary>
		public static readonly List<string> Calls = new List<string> ();

		/// <summary>
		/// The scenes that Application.LoadLevel can load, each built by the host.
		/// </summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();

		internal static void Record (string call)
		{
			Debug.Log (call);
			Calls.Add (call);
		}

		/// <summary>
		/// Every object of the scene, active or not.
		/// </summary>
		public static IEnumerable<GameObject> Objects ()
		{
			return roots.Where (r => r.alive).SelectMany (Tree).ToList ();
		}

		/// <summary>
		/// The components of that type on the active objects of the scene.
		/// </summary>
		public static IEnumerable<T> Live<T> ()
		{
			return Objects ().Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<T> ());
		}

		static IEnumerable<GameObject> Tree (GameObject o)
		{
			return new[] { o }.Concat (o.children.SelectMany (Tree));
		}

		/// <summary>
		/// The method of that name and number of parameters on the class or its bases, public or not.
		/// </summary>
		public static MethodInfo Method (Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType)
				foreach (MethodInfo method in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters ().Length == parameters)
						return method;
			return null;
		}

		internal static void Call (Component target, string name)
		{
			MethodInfo method = Method (target.GetType (), name, 0);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static Object Copy (Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = (original as GameObject ?? ((Component)original).gameObject).Copy (null, copies);
			foreach (Component component in copies.Values.OfType<Component> ())
				for (Type type = component.GetType (); type != null; type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = field.GetValue (component) as Object, inCopy;
						if (!ReferenceEquals (value, null) && copies.TryGetValue (value, out inCopy))
							field.SetValue (component, inCopy);
					}
			foreach (MonoBehaviour behaviour in copy.GetComponentsInChildren<MonoBehaviour> ())
				Call (behaviour, "Awake");
			return copies [original];
		}

		internal static void Start (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Resume (routine);
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits on game time, anything else
		// (null, a finished web request) to the next frame.
		static void Resume (Routine routine)
		{
			if (!routine.steps.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = time + (wait != null ? wait.seconds : 0);
		}

		/// <summary>
		/// One frame: Start, Update, game time, due coroutines, then a scene that was asked for.
		/// </summary>
		public static void Frame ()
		{
			List<MonoBehaviour> live = Live<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour behaviour in live.Where (b => b.enabled && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live.Where (b => b && b.enabled && b.started))
				Call (behaviour, "Update");
			time += Step * Time.timeScale;
			routines.RemoveAll (r => !r.owner);
			foreach (Routine routine in routines.Where (r => r.wake <= time + 1e-6).ToList ())
				Resume (routine);
			// A scene that the host cannot build, such as the race, leaves this one as it is.
			Action build;
			if (levelToLoad != null && Scenes.TryGetValue (levelToLoad, out build)) {
				foreach (GameObject root in roots.Where (r => !r.kept))
					root.destroyed = true;
				roots.RemoveAll (r => r.destroyed);
				build ();
			}
			levelToLoad = null;
			Input.touch = null;
			Input.key = null;
		}

		/// <summary>
		/// Runs the game on for that many seconds of game time.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int frame = (int)Math.Round (seconds / Step); frame > 0; frame--)
				Frame ();
		}

		/// <summary>
		/// A touch on the object's collider for one frame.
		/// </summary>
		public static void Tap (GameObject target)
		{
			BoxCollider box = target.GetComponent<BoxCollider> ();
			if (box == null)
				throw new ArgumentException (target.name + " has no collider");
			Input.touch = box.center;
			Frame ();
		}

		/// <summary>
		/// A key held down for one frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			Input.key = key;
			Frame ();
		}

		/// <summary>
		/// Ends every object, coroutine, saved pref and recorded call, as a fresh start of the app.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject root in roots)
				root.destroyed = true;
			roots.Clear ();
			routines.Clear ();
			Calls.Clear ();
			PlayerPrefs.values.Clear ();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			levelToLoad = null;
		}
	}
}
