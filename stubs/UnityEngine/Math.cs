// Stands in for the Unity engine: the math types, Random and Time that the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			return new Vector2 (current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y + z * z);
				// Only an exactly zero length gives the zero vector here. Unity also returns zero
				// for lengths below a small epsilon.
				return length == 0 ? new Vector3 () : new Vector3 (x / length, y / length, z / length);
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Rounds to at most two decimals and drops trailing zeros, e.g. (1, 2.5, 0). Unity prints
		/// a fixed number of decimals.
		/// </summary>
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		public static Quaternion AngleAxis (float degrees, Vector3 axis) {
			float half = degrees * (float)Math.PI / 360, sin = (float)Math.Sin (half);
			Vector3 unit = axis.normalized;
			return new Quaternion { x = unit.x * sin, y = unit.y * sin, z = unit.z * sin, w = (float)Math.Cos (half) };
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion {
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z
			};
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// The upper bound is left out, as in Unity.
		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		// Scaled seconds since the program started; WaitForSeconds counts against it.
		internal static double now;
	}
}
