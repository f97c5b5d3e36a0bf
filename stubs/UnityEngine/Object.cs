// Stands in for Unity's engine (UnityEngine.Object and GameObject): only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// as in Unity, a destroyed object equals null
		public static bool operator ==(Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			if(aGone || bGone) { return aGone && bGone; }
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		// done at the end of the frame
		public static void Destroy(Object obj) {
			if(obj != null) { Host.doomed.Add(obj); }
		}

		public static Object FindObjectOfType(Type type) {
			foreach(GameObject go in Host.Active()) {
				Component c = go.GetComponent(type);
				if(c != null) { return c; }
			}
			return null;
		}

		/// <summary>
		/// The rotation is ignored here, unlike Unity, which gives the clone that rotation. Also,
		/// only a GameObject can be cloned here, while Unity also clones a component's object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject clone = ((GameObject)original).Clone(map);
			clone.name = original.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map) {
				if(pair.Key is Component && !(pair.Key is Transform)) { CopyFields(pair.Key, pair.Value, map); }
			}
			clone.transform.position = position;
			Host.Wake(clone);
			return clone;
		}

		// public fields of plain values, and references pointed into the clone where they point into the original
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			foreach(FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				object value = f.GetValue(from);
				Object reference = value as Object;
				if(reference != null && map.ContainsKey(reference)) {
					f.SetValue(to, map[reference]);
				}
				else if(f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType)) {
					f.SetValue(to, value);
				}
			}
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is taken here, unlike Unity, which throws on a tag the project doesn't
		/// define.
		/// </summary>
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			Host.objects.Add(this);
			transform = (Transform)Attach(new Transform());
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal Component Attach(Component c) {
			c.go = this;
			components.Add(c);
			return c;
		}

		internal GameObject Clone(Dictionary<Object, Object> map) {
			var clone = new GameObject(name);
			clone.tag = tag;
			clone.activeSelf = activeSelf;
			clone.transform.position = transform.position;
			clone.transform.localScale = transform.localScale;
			map[this] = clone;
			map[transform] = clone.transform;
			foreach(Component c in components) {
				if(!(c is Transform)) { map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true)); }
			}
			foreach(Transform child in transform.children) {
				child.gameObject.Clone(map).transform.parent = clone.transform;
			}
			return clone;
		}

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		/// <summary>
		/// Nothing like OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component {
			T c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
			Host.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach(Component c in components) {
				if(type.IsInstanceOfType(c)) { return c; }
			}
			return null;
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, false, options);
		}

		// the method of that name on each MonoBehaviour, with the value where it takes one
		internal void SendMessage(string methodName, object value, bool withValue, SendMessageOptions options) {
			bool received = false;
			foreach(MonoBehaviour c in components.OfType<MonoBehaviour>().ToArray()) {
				MethodInfo m = (withValue ? Host.Method(c.GetType(), methodName, 1) : null) ?? Host.Method(c.GetType(), methodName, 0);
				if(m != null) {
					Host.Call(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
					received = true;
				}
			}
			if(!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) {
			foreach(GameObject go in Host.Active()) {
				if(go.name == name) { return go; }
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.Active().FindAll(go => go.tag == tag).ToArray();
		}
	}
}
