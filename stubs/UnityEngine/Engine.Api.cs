// Stand-in for the rest of the Unity engine that the game's scripts call, which is not on this
// machine: cameras and colliders for touches, input, prefs, resources, the web request and the
// Java bridge. What happens on the device (links, scene loads, quitting, Java calls) is printed
// and kept in Engine.Calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Touch
	{
		public Vector3 position;
	}

	public enum KeyCode { Escape }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class HideInInspector : Attribute { }

	public class Texture2D : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Material
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public bool enabled = true;

		public Material material { get { return ownMaterial ?? (ownMaterial = new Material ()); } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// The box is on the screen: a touch inside center ± size / 2 hits it.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3 (1, 1, 1);
	}

	public class AudioSource : Behaviour { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5, aspect = 1.5f;

		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectWithTag ("MainCamera");
				return tagged ? tagged.GetComponent<Camera> () : null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position) { return new Ray { origin = position }; }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit {
				collider = Engine.Live<BoxCollider> ().FirstOrDefault (b => b.enabled
					&& Math.Abs (ray.origin.x - b.center.x) <= b.size.x / 2 && Math.Abs (ray.origin.y - b.center.y) <= b.size.y / 2)
			};
			return hit.collider != null;
		}
	}

	public static class Input
	{
		internal static Vector3? touch;
		internal static KeyCode? key;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

		public static Touch GetTouch (int index) { return new Touch { position = touch.Value }; }

		public static bool GetMouseButtonDown (int button) { return touch.HasValue; }

		public static bool GetKeyDown (KeyCode key) { return Input.key == key; }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value) { values [key] = value; }

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value) { values [key] = value; }

		/// <summary>
		/// Host side: every key and its value.
		/// </summary>
		public static string Show () { return string.Join (", ", values.Select (v => v.Key + "=" + v.Value)); }
	}

	public static class Application
	{
		/// <summary>
		/// Reachable until the host says otherwise.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel (string name)
		{
			Engine.Record ("LoadLevel " + name);
			Engine.levelToLoad = name;
		}

		public static void OpenURL (string url) { Engine.Record ("OpenURL " + url); }

		public static void Quit () { Engine.Record ("Quit"); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		/// <summary>
		/// Host side: takes the object out of the scene and keeps it as a prefab under that path.
		/// </summary>
		public static void Add (string path, GameObject prefab)
		{
			Engine.roots.Remove (prefab);
			assets [path] = prefab;
		}

		// A prefab that the host added, else a text file in Resources/ beside the program.
		public static Object Load (string path)
		{
			Object asset;
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".xml");
			if (assets.TryGetValue (path, out asset))
				return asset;
			return File.Exists (file) ? new TextAsset { name = path, text = File.ReadAllText (file) } : null;
		}
	}

	/// <summary>
	/// The engine's web request: file:// links and http(s), read when it is made.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient ();
		readonly string url;
		public readonly string text, error;

		public WWW (string url)
		{
			this.url = url;
			try {
				byte[] bytes = url.StartsWith ("file://") ? File.ReadAllBytes (new Uri (url).LocalPath) : client.GetByteArrayAsync (url).Result;
				text = Encoding.UTF8.GetString (bytes);
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}

		public Texture2D texture { get { return new Texture2D { name = url }; } }
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject (string className) { this.className = className; }

		public T GetStatic<T> (string fieldName) { return (T)(object)new AndroidJavaObject (className + "." + fieldName); }

		public void Call (string methodName, params object[] args) { CallStatic (methodName, args); }

		public void CallStatic (string methodName, params object[] args)
		{
			Engine.Record ("Java " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
