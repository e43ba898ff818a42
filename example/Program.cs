using UnityEngine;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

/// <summary>
/// The start: runs the game from its Splash scene and takes one command a line from standard input,
/// each running at least one frame, until the input ends.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Start ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			string[] words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				Run (words);
				Engine.Frame ();
			} catch (Exception e) {
				Console.WriteLine ("cannot run \"" + line + "\": " + e.Message);
			}
		}
	}

	static void Run (string[] words)
	{
		switch (words [0]) {
		case "call":
			// call COMPONENT.METHOD [ARG], as a button or another script would
			string[] names = words [1].Split ('.');
			MonoBehaviour script = Engine.Live<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == names [0]);
			if (script == null)
				throw new ArgumentException ("no live component " + names [0]);
			MethodInfo method = Engine.Method (script.GetType (), names [1], words.Length - 2);
			if (method == null)
				throw new ArgumentException (names [0] + " has no method " + names [1] + " with " + (words.Length - 2) + " argument(s)");
			object[] args = words.Skip (2).Select (arg => Argument (arg, method.GetParameters () [0].ParameterType)).ToArray ();
			method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
			break;
		case "tap":
			Engine.Tap (Find (words [1]));
			break;
		case "back":
			Engine.Press (KeyCode.Escape);
			break;
		case "wait":
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "prefs":
			PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
			break;
		case "online":
			Application.internetReachability = words [1] == "yes" ? NetworkReachability.ReachableViaLocalAreaNetwork
				: words [1] == "no" ? NetworkReachability.NotReachable : throw new ArgumentException ("say online yes or online no");
			break;
		case "show":
			Console.WriteLine ("objects: " + string.Join (", ", Engine.Objects ().Where (o => o.activeInHierarchy).Select (Label)));
			Console.WriteLine ("prefs: " + PlayerPrefs.Show ());
			break;
		default:
			throw new ArgumentException ("no command " + words [0] + "; the commands are call, tap, back, wait, prefs, online and show");
		}
	}

	// An object's name, with the text of its label.
	static string Label (GameObject o)
	{
		UILabel label = o.GetComponent<UILabel> ();
		return label == null ? o.name : o.name + " \"" + label.text + "\"";
	}

	// A GameState name, a GameObject's name or a string, after the parameter's type.
	static object Argument (string arg, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse (type, arg);
		return type == typeof(GameObject) ? Find (arg) : arg;
	}

	static GameObject Find (string name)
	{
		GameObject found = Engine.Objects ().FirstOrDefault (o => o.name == name);
		if (found == null)
			throw new ArgumentException ("no object named " + name);
		return found;
	}
}
