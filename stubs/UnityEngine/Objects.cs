// Stands in for the Unity engine: Object, GameObject, Component, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object {
		public string name;
		// destroyed: gone at the end of a frame; dying: given to Destroy, and gets no further calls.
		internal bool destroyed, dying;

		// A destroyed object compares equal to null and counts as false, as in Unity.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here; any other Object throws an
			// InvalidCastException. Unity also instantiates components and other objects.
			GameObject clone = Engine.Clone ((GameObject)original);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj) {
			obj.dying = true;
			Engine.doomed.Add (obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = (Transform)AddComponent (Array.IndexOf (components, typeof (RectTransform)) < 0 ? typeof (Transform) : typeof (RectTransform));
			foreach (Type type in components)
				if (type != typeof (RectTransform))
					AddComponent (type);
			Engine.scene.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.up is null || transform.up.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		/// <summary>
		/// Matches the name only. Unity treats a name containing '/' as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.scene.Find (o => o.name == name && o.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.scene.Find (o => o.tag == tag && o.activeInHierarchy); }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T[] GetComponents<T> () where T : Component { return components.FindAll (c => c is T).ConvertAll (c => (T)c).ToArray (); }

		public T GetComponentInChildren<T> () where T : Component {
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component {
			List<T> found = new List<T> ();
			if (includeInactive || activeInHierarchy) {
				found.AddRange (GetComponents<T> ());
				foreach (Transform child in transform.children)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> (includeInactive));
			}
			return found.ToArray ();
		}

		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; !(t is null); t = t.up)
				if (t.gameObject.GetComponent<T> () is T found)
					return found;
			return null;
		}

		// Calls the method on every script of this object; a string value is converted to the
		// parameter's type, as the host's typed commands give it.
		public void SendMessage (string methodName, object value = null) {
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour behaviour && behaviour.Call (methodName, args))
					received = true;
			if (!received)
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () where T : Component { return gameObject.GetComponentInParent<T> (); }

		internal virtual void OnStart () { }
		internal virtual Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class MonoBehaviour : Component {
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }

		public static void print (object message) { Console.WriteLine (message); }

		internal override void OnStart () { Call ("Start", new object[0]); }

		// Finds a message method by name, private ones too, as Unity does.
		internal bool Call (string method, object[] args) {
			string key = GetType ().FullName + "." + method + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = Array.Find (GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), x => x.Name == method && x.GetParameters ().Length == args.Length);
			if (m == null)
				return false;
			ParameterInfo[] parameters = m.GetParameters ();
			for (int i = 0; i < args.Length; i++) {
				Type type = parameters[i].ParameterType;
				if (args[i] is string text && type != typeof (string))
					args[i] = type.IsEnum ? Enum.Parse (type, text) : Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
			}
			try {
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				// A script's exception is rethrown and leaves the rest of the frame undone. Unity
				// logs such an exception and goes on with the other scripts.
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}
	}

	// Translation only: position is the parent's position plus localPosition.
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		internal Transform up;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return up is null ? localPosition : up.position + localPosition; }
			set { localPosition = up is null ? value : value - up.position; }
		}

		public Transform parent {
			get { return up; }
			set { SetParent (value); }
		}

		public void SetParent (Transform parent, bool worldPositionStays = true) {
			Vector3 world = position;
			up?.children.Remove (this);
			up = parent;
			parent?.children.Add (this);
			if (worldPositionStays)
				position = world;
		}

		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		// Every child, inactive ones too; a copy, so a loop may change the hierarchy.
		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }

		internal override Component Copy () {
			Transform copy = (Transform)base.Copy ();
			copy.up = null;
			copy.children = new List<Transform> ();
			return copy;
		}
	}

	public class RectTransform : Transform { }
}
