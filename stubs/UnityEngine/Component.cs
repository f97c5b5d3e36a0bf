// Stands in for Unity's engine (its components): only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return go.GetComponent(type);
		}

		public bool CompareTag(string tag) {
			return go.CompareTag(tag);
		}

		public void SendMessage(string methodName) {
			go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			go.SendMessage(methodName, value);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		// a rate of 0 calls it once
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() {
			Host.invokes.RemoveAll(i => i.owner == this);
		}

		public void StartCoroutine(IEnumerator routine) {
			Host.Step(new Host.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component {
		Vector3 _position;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		// world position: children move with it
		public Vector3 position {
			get { return _position; }
			set {
				Vector3 delta = value - _position;
				_position = value;
				foreach(Transform child in children) { child.position = child.position + delta; }
			}
		}

		// the world position stays as it is
		public Transform parent {
			get { return _parent; }
			set {
				if((object)_parent != null) { _parent.children.Remove(this); }
				_parent = value;
				if((object)value != null) { value.children.Add(this); }
			}
		}

		public Transform Find(string name) {
			return children.Find(c => c.gameObject.name == name);
		}
	}

	public class Material {
		public Color color;
	}

	// each has a material of its own
	public class Renderer : Component {
		public Material material = new Material();
	}

	// a box: its size, scaled by the transform's localScale, about the transform's position
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 scaledSize {
			get {
				Vector3 s = transform.localScale;
				return new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), size.z * Math.Abs(s.z));
			}
		}
	}

	// a blank placeholder: it has a name and no sound
	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	// no sound device here: playing prints the clip's name
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	// orthographic, looking down +z over a screen of a fixed size
	public class Camera : Component {
		const float screenWidth = 800, screenHeight = 600;
		public Color backgroundColor;
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
				return cameras.Length > 0 ? cameras[0].GetComponent<Camera>() : null;
			}
		}

		Vector2 halfView { get { return new Vector2(orthographicSize * screenWidth / screenHeight, orthographicSize); } }

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 c = transform.position;
			Vector3 origin = new Vector3(c.x + (position.x / screenWidth - 0.5f) * 2 * halfView.x, c.y + (position.y / screenHeight - 0.5f) * 2 * halfView.y, c.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / (2 * halfView.x) + 0.5f) * screenWidth, ((position.y - c.y) / (2 * halfView.y) + 0.5f) * screenHeight, position.z - c.z);
		}
	}
}
