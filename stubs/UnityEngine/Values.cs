// Stands in for Unity's engine (its value types and static helpers): only what the game's scripts call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z here, unlike Unity, which throws outside 0 to 2.
		/// </summary>
		public float this[int index] {
			get { return index == 0 ? x : index == 1 ? y : z; }
			set { if(index == 0) { x = value; } else if(index == 1) { y = value; } else { z = value; } }
		}

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float k) {
			return new Vector3(a.x * k, a.y * k, a.z * k);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public enum KeyCode {
		None = 0,
		Escape = 27,
	}

	public enum SendMessageOptions {
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;

		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random {
		static int _seed;
		static System.Random generator = new System.Random();

		public static int seed {
			get { return _seed; }
			set { _seed = value; generator = new System.Random(value); }
		}

		/// <summary>
		/// Never reaches 1 here, since NextDouble excludes it, unlike Unity, whose value can be 1.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }

		// max excluded
		public static int Range(int min, int max) {
			return max > min ? min + generator.Next(max - min) : min;
		}

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
