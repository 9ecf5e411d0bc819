// Stands in for the Unity engine: the components, assets and yield instructions that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Keeps its parameters. The clips are art and are not written: the host gives each Animator
	// its clip events, and setting a parameter to an event's value sends the event's method to
	// this object that many seconds later; an event with no parameter fires after the object starts.
	public class Animator : Component {
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();
		readonly List<Tuple<string, int, float, string>> events = new List<Tuple<string, int, float, string>> ();

		public void AddEvent (string method, float seconds, string parameter = null, int value = 0) {
			events.Add (Tuple.Create (parameter, value, seconds, method));
		}

		public void SetInteger (string name, int value) { Set (name, value); }
		public void SetFloat (string name, float value) { Set (name, value); }
		public void SetTrigger (string name) { Set (name, true); }

		void Set (string name, object value) {
			parameters[name] = value;
			foreach (var e in events)
				if (e.Item1 == name && value.Equals (e.Item2))
					Engine.Run (this, Fire (e.Item3, e.Item4));
		}

		IEnumerator Fire (float seconds, string method) {
			yield return new WaitForSeconds (seconds);
			gameObject.SendMessage (method);
		}

		internal override void OnStart () {
			foreach (var e in events)
				if (e.Item1 == null)
					Engine.Run (this, Fire (e.Item3, e.Item4));
		}

		internal override Component Copy () {
			Animator copy = (Animator)base.Copy ();
			copy.parameters = new Dictionary<string, object> (parameters);
			return copy;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class BoxCollider2D : Component {
		public bool isTrigger;
	}

	public class Camera : Component {
		public float orthographicSize = 5;
	}

	public class AudioSource : Component {
		public List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) { played.Add (clip); }

		internal override Component Copy () {
			AudioSource copy = (AudioSource)base.Copy ();
			copy.played = new List<AudioClip> ();
			return copy;
		}
	}

	public class AudioClip : Object { }

	public class Material : Object { }

	public class Renderer : Component {
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component {
		public string text = "";
	}
}
