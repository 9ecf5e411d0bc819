// Does the host's part that Unity would do: loads level 0, then reads typed commands from standard
// input, one a line, runs the frames that they ask for and says what each did.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Levels.Register runs only on the first Load. It fills Engine.levels, which Engine.Load needs
	/// before it can lay out a level.
	/// </summary>
	static bool registered;

	public static void Main () {
		Load (0);
		string line;
		// Stops once a script calls Application.Quit or input ends; an exception thrown by a
		// command is printed, and the next line is read.
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void Load (int level) {
		if (!registered)
			Levels.Register ();
		registered = true;
		Engine.Load (level);
		Console.WriteLine ("level " + level + " loaded");
	}

	public static void Run (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// This is the text after the first word, trimmed, or null for a one-word line. For
		// example, "click Play Button" gives "Play Button", so object names may hold spaces. A
		// send command looks up words[1] instead.
		string rest = words.Length > 1 ? line.Trim ().Substring (words[0].Length).Trim () : null;
		GameObject target = rest == null ? null : GameObject.Find (words[0] == "send" ? words[1] : rest);
		if (words.Length == 0) {
			return;
		} else if (words[0] == "click" && target) {
			Frame (target, null, false);
			Console.WriteLine ("clicked " + rest);
		} else if (words[0] == "send" && target && words.Length > 2) {
			// The message is sent inside the frame, after Start and before Update. An optional
			// fourth word is passed as a string, and Call converts it to the method's parameter
			// type.
			Frame (null, () => target.SendMessage (words[2], words.Length > 3 ? words[3] : null), false);
			Console.WriteLine ("sent " + words[2] + " to " + words[1]);
		} else if (line.Trim () == "key escape") {
			Frame (null, null, true);
			Console.WriteLine ("pressed escape");
		} else if (words[0] == "wait" && words.Length == 2) {
			// Counts sixty frames a second, rounded, so "wait 1.5" runs 90 frames. Each frame
			// advances Time by timeScale/60, so while timeScale is 0 no game time passes.
			int frames = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) * 60);
			for (int i = 0; i < frames; i++)
				Frame (null, null, false);
			Console.WriteLine ("waited " + words[1] + " s");
		} else if (words[0] == "show") {
			Show (rest);
		} else if (words[0] == "click" || words[0] == "send") {
			Console.WriteLine ("no active object named " + (words[0] == "send" ? words[1] : rest));
		} else {
			Console.WriteLine ("commands: click NAME, send NAME METHOD [ARG], key escape, wait SECONDS, show [NAME]");
		}
		if (Application.quitting)
			Console.WriteLine ("quit");
	}

	static void Frame (GameObject clicked, Action send, bool escape) {
		// LoadLevel only takes effect at the end of Engine.Frame, so a level change shows up by
		// comparing the level before and after the frame.
		int level = Application.loadedLevel;
		Engine.Frame (clicked, send, escape);
		if (Application.loadedLevel != level)
			Console.WriteLine ("level " + Application.loadedLevel + " loaded");
	}

	// Active objects: name, tag, position, public fields of their scripts, Animator parameters, Text.
	static void Show (string name) {
		foreach (GameObject o in Engine.scene)
			if (o.activeInHierarchy && (name == null || o.name == name)) {
				Console.WriteLine (o.name + " [" + o.tag + "] " + o.transform.position);
				// DeclaredOnly lists just the fields the script's own class declares, not
				// inherited ones.
				foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour> ())
					Console.WriteLine ("  " + script.GetType ().Name + ": " + string.Join (", ", script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select (f => f.Name + "=" + Format (f.GetValue (script)))));
				foreach (Animator animator in o.GetComponents<Animator> ())
					Console.WriteLine ("  Animator: " + string.Join (", ", animator.parameters.Select (p => p.Key + "=" + Format (p.Value))));
				foreach (Text text in o.GetComponents<Text> ())
					Console.WriteLine ("  Text: " + text.text);
			}
	}

	static string Format (object value) {
		// Component is tested before Object, which it derives from, so a component reference shows
		// as its GameObject's name. A destroyed reference shows "none", and an array shows each
		// element, e.g. [Play, Credit].
		if (value is Component component)
			return component ? component.gameObject.name : "none";
		if (value is UnityEngine.Object o)
			return o ? o.name : "none";
		if (value is Array array)
			return "[" + string.Join (", ", array.Cast<object> ().Select (Format)) + "]";
		return Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
