// Stands in for Unity's engine (time, input, physics, the console, the player): only what the game's scripts call.
using System;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	// the host sets them, for one frame
	public static class Input {
		internal static Vector3 mouse;
		internal static int button = -1;
		internal static KeyCode key;

		public static Vector3 mousePosition { get { return mouse; } }

		public static bool GetMouseButtonDown(int button) {
			return Input.button == button;
		}

		public static bool GetKey(KeyCode key) {
			return Input.key == key;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("error: " + message);
		}
	}

	public static class Application {
		public static bool isPlaying { get; internal set; }

		public static void Quit() {
			isPlaying = false;
		}
	}

	public static class Physics {
		// the active collider nearest to the ray's origin that the ray meets; the first made wins a tie
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach(Collider c in Host.Colliders()) {
				Vector3 p = c.transform.position, size = c.scaledSize;
				float distance = (p.z - size.z / 2 - ray.origin.z) / ray.direction.z;
				Vector3 at = ray.origin + ray.direction * distance;
				if(distance >= 0 && distance < nearest && Math.Abs(at.x - p.x) <= size.x / 2 && Math.Abs(at.y - p.y) <= size.y / 2) {
					nearest = distance;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
