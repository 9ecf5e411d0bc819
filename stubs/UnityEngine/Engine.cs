// Stands in for the Unity engine: the frame loop (Engine), Input, Application and Resources.
// The host registers the levels and prefabs, then runs frames of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine {
		class Routine {
			public Component owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		public static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static int nextLevel = -1;
		static int frameCount;

		// Runs the coroutine up to its first yield, as StartCoroutine does.
		internal static void Run (Component owner, IEnumerator body) {
			if (!body.MoveNext ())
				return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add (new Routine { owner = owner, body = body, at = Time.now + (wait == null ? 0 : wait.seconds), frame = frameCount });
		}

		// Replaces every object of the level with the level as the host lays it out.
		public static void Load (int level) {
			foreach (GameObject o in scene.ToArray ())
				Kill (o);
			routines.Clear ();
			doomed.Clear ();
			Application.loadedLevel = level;
			levels[level] ();
		}

		// One frame: Start, velocities, the click or the sent message, Update, coroutines, Destroy.
		public static void Frame (GameObject clicked = null, Action send = null, bool escape = false) {
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.now += Time.deltaTime;
			Input.mouse = clicked;
			Input.escape = escape;
			foreach (GameObject o in scene.ToArray ())
				foreach (Component c in o.components.ToArray ())
					if (!c.started && Alive (c)) {
						c.started = true;
						c.OnStart ();
					}
			foreach (GameObject o in scene.ToArray ())
				if (o.activeInHierarchy && o.GetComponent<Rigidbody2D> () is Rigidbody2D body)
					o.transform.position = o.transform.position + (Vector3)body.velocity * Time.deltaTime;
			if (clicked)
				Each (clicked, "OnMouseOver");
			send?.Invoke ();
			foreach (GameObject o in scene.ToArray ())
				Each (o, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner || !Alive (r.owner))
					routines.Remove (r);
				else if (r.frame < frameCount && Time.now >= r.at) {
					routines.Remove (r);
					Run (r.owner, r.body);
				}
			}
			foreach (Object o in doomed.ToArray ())
				Remove (o);
			doomed.Clear ();
			Input.mouse = Input.escape = false;
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				Load (level);
			}
		}

		static void Each (GameObject o, string method) {
			foreach (Component c in o.components.ToArray ())
				if (c is MonoBehaviour behaviour && behaviour.started && Alive (behaviour))
					behaviour.Call (method, new object[0]);
		}

		static bool Alive (Component c) {
			return !c.dying && !c.gameObject.dying && c.gameObject.activeInHierarchy;
		}

		static void Remove (Object o) {
			if (o is Component component) {
				component.destroyed = true;
				component.gameObject.components.Remove (component);
			} else if (o is GameObject g && !g.destroyed) {
				g.transform.up?.children.Remove (g.transform);
				Kill (g);
			}
		}

		static void Kill (GameObject g) {
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
			scene.Remove (g);
			foreach (Transform child in g.transform)
				Kill (child.gameObject);
		}

		internal static GameObject Clone (GameObject original) {
			GameObject clone = new GameObject (original.name);
			clone.tag = original.tag;
			clone.activeSelf = original.activeSelf;
			clone.components = original.components.ConvertAll (c => c.Copy ());
			foreach (Component c in clone.components) {
				c.gameObject = clone;
				c.started = false;
			}
			clone.transform = clone.GetComponent<Transform> ();
			foreach (Transform child in original.transform)
				Clone (child.gameObject).transform.SetParent (clone.transform, false);
			return clone;
		}

		internal static void Unlist (GameObject g) {
			scene.Remove (g);
			foreach (Transform child in g.transform)
				Unlist (child.gameObject);
		}
	}

	public enum KeyCode { Escape = 27 }

	// A click or key press is down during the one frame that the host gives it.
	public static class Input {
		internal static bool mouse, escape;

		public static bool GetMouseButtonDown (int button) { return mouse && button == 0; }
		public static bool GetKeyDown (KeyCode key) { return escape && key == KeyCode.Escape; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static bool quitting { get; private set; }

		// The level changes at the end of the frame.
		public static void LoadLevel (int index) { Engine.nextLevel = index; }
		public static void Quit () { quitting = true; }
	}

	public static class Resources {
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object> ();

		public static Object Load (string path) { return prefabs.TryGetValue (path, out Object prefab) ? prefab : null; }

		// The host's part: a prefab is kept out of the scene and handed out by its name.
		public static void Register (string path, GameObject prefab) {
			prefabs[path] = prefab;
			Engine.Unlist (prefab);
		}
	}
}
