// Stands in for Unity's engine loop: not Unity's API, but what the host (the start, the tests) calls
// to load a scene, play frames and press the mouse or a key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal class Invocation {
			internal MonoBehaviour owner;
			internal string method;
			internal float due, rate;
		}

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal int frame;
			internal float until;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double clock;
		static int frameCount;
		static bool loading;

		// starts afresh with an empty scene at time 0, builds it, then wakes what is active, as when a scene loads
		public static void Load(Action build) {
			objects.Clear();
			doomed.Clear();
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			clock = frameCount = 0;
			Time.time = 0;
			Application.isPlaying = true;
			loading = true;
			build();
			loading = false;
			foreach(GameObject go in objects.ToArray()) { Wake(go); }
		}

		// the mouse button goes down at that screen position for the next frame
		public static void Click(int button, Vector3 screenPosition) {
			Input.button = button;
			Input.mouse = screenPosition;
		}

		// the key is held for the next frame
		public static void Press(KeyCode key) {
			Input.key = key;
		}

		public static void Frame(float seconds) {
			Time.deltaTime = seconds;
			frameCount++;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach(MonoBehaviour b in behaviours) {
				if(!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach(MonoBehaviour b in behaviours) {
				if(Running(b)) { Call(b, "FixedUpdate"); }
			}
			Triggers();
			foreach(MonoBehaviour b in behaviours) {
				if(Running(b)) { Call(b, "Update"); }
			}
			foreach(Invocation i in invokes.ToArray()) {
				if(i.owner.destroyed) { invokes.Remove(i); }
				else if(i.due <= Time.time + 1e-4f && invokes.Contains(i)) {
					if(i.rate > 0) { i.due += i.rate; } else { invokes.Remove(i); }
					Call(i.owner, i.method);
				}
			}
			foreach(Routine r in routines.ToArray()) {
				if(r.owner.destroyed) { routines.Remove(r); }
				else if(r.frame < frameCount && r.until <= Time.time + 1e-4f) {
					routines.Remove(r);
					Step(r);
				}
			}
			foreach(Object o in doomed.ToArray()) { Kill(o); }
			doomed.Clear();
			Input.button = -1;
			Input.key = KeyCode.None;
			clock += seconds;
			Time.time = (float)clock;
		}

		internal static List<GameObject> Active() {
			return objects.FindAll(go => go.activeInHierarchy);
		}

		internal static List<Collider> Colliders() {
			return Active().SelectMany(go => go.components.OfType<Collider>()).ToList();
		}

		static List<MonoBehaviour> Behaviours() {
			return Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
		}

		static bool Running(MonoBehaviour b) {
			return b.started && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		// Awake for each behaviour of an object and its children that is active and not yet awake
		internal static void Wake(GameObject go) {
			if(loading || !go.activeInHierarchy) { return; }
			foreach(MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
				if(!b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
			}
			foreach(Transform child in go.transform.children.ToArray()) { Wake(child.gameObject); }
		}

		// OnTriggerEnter to both objects when two active colliders begin to overlap in x and y
		static void Triggers() {
			List<Collider> colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++) {
				for(int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.scaledSize, sb = b.scaledSize;
					if(Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2 && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2) {
						now.Add((a, b));
						if(!touching.Contains((a, b))) {
							a.gameObject.SendMessage("OnTriggerEnter", b, true, SendMessageOptions.DontRequireReceiver);
							b.gameObject.SendMessage("OnTriggerEnter", a, true, SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
			touching = now;
		}

		// runs a coroutine up to its next yield, and keeps it until then
		internal static void Step(Routine r) {
			try {
				if(!r.steps.MoveNext()) { return; }
			}
			catch(Exception e) {
				Debug.LogError(e);
				return;
			}
			var wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount;
			r.until = Time.time + (wait != null ? wait.seconds : 0);
			routines.Add(r);
		}

		static void Kill(Object o) {
			var go = o as GameObject;
			if(go == null) {
				if(!o.destroyed) { ((Component)o).go.components.Remove((Component)o); }
				o.destroyed = true;
				return;
			}
			go.transform.parent = null;
			Fall(go);
		}

		static void Fall(GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			foreach(Component c in go.components) { c.destroyed = true; }
			foreach(Transform child in go.transform.children) { Fall(child.gameObject); }
		}

		internal static MethodInfo Method(Type type, string name, int parameters) {
			MethodInfo m;
			if(!methods.TryGetValue((type, name, parameters), out m)) {
				m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				methods[(type, name, parameters)] = m;
			}
			return m;
		}

		static void Call(MonoBehaviour b, string name) {
			MethodInfo m = Method(b.GetType(), name, 0);
			if(m != null) { Call(b, m, null); }
		}

		// as in Unity, what a script throws is logged and play goes on
		internal static void Call(Component c, MethodInfo m, object[] arguments) {
			try {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
			catch(Exception e) {
				Debug.LogError(e);
			}
		}
	}
}
