// Stand-in for the Unity engine, which is not on this machine: its objects, components and
// behaviours, with the members that the game's scripts call, and the few that the host uses to
// build scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		// A destroyed object tests false and equals null, as in the engine.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && o.alive; }

		public static bool operator == (Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals (a, b); }

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object o) { return base.Equals (o); }

		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original) { return Engine.Copy (original); }

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.Live<T> ().FirstOrDefault ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject root = target as GameObject ?? ((Component)target).gameObject;
			while (root.parent != null)
				root = root.parent;
			root.kept = true;
		}

		internal Object Clone () { return (Object)MemberwiseClone (); }
	}

	public sealed class GameObject : Object
	{
		internal readonly GameObject parent;
		internal readonly List<GameObject> children = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		/// <summary>
		/// Host side: a new object in the scene, under parent when one is given.
		/// </summary>
		public GameObject (string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			(parent == null ? Engine.roots : parent.children).Add (this);
		}

		internal override bool alive { get { return !destroyed && (parent == null || parent.alive); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

		/// <summary>
		/// This stub only flips the flag, while Unity also calls OnEnable or OnDisable on the
		/// object's behaviours when their activity changes.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		/// <summary>
		/// Host side: adds a component, which wakes at once.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			// This stub runs Awake here even on an inactive object, while Unity waits until the
			// object becomes active.
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T[] GetComponentsInChildren<T> ()
		{
			if (!activeInHierarchy)
				return new T[0];
			return GetComponents<T> ().Concat (children.SelectMany (c => c.GetComponentsInChildren<T> ())).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Objects ().FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}

		internal GameObject Copy (GameObject parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (name, parent) { tag = tag, active = active };
			copies [this] = copy;
			foreach (Component component in components) {
				Component clone = (Component)component.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
				copies [component] = clone;
			}
			foreach (GameObject child in children)
				child.Copy (copy, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return gameObject.alive; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub: switching it calls no OnEnable or OnDisable, as
		/// Unity does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// This stub returns nothing, while Unity returns a Coroutine that StopCoroutine can take.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.Start (this, routine); }

		public void Invoke (string methodName, float time) { StartCoroutine (InvokeAfter (methodName, time)); }

		IEnumerator InvokeAfter (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Engine.Call (this, methodName);
		}

		public static void print (object message) { Debug.Log (message); }
	}
}
