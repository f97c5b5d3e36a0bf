// Stands in for the LeanTween plug-in: scale and move ease a GameObject's localScale or world position
// evenly to the value given, over seconds of game time, frame by frame; a tween ends with its object.
using UnityEngine;

public class LeanTween {
	public static void scale(GameObject gameObject, Vector3 to, float time) {
		Tween.Begin(gameObject, true, to, time);
	}

	public static void move(GameObject gameObject, Vector3 to, float time) {
		Tween.Begin(gameObject, false, to, time);
	}
}

// one tween, on its object, so that it stops when the object is destroyed or deactivated
class Tween : MonoBehaviour {
	bool scaling;
	Vector3 from, to;
	float start, time;

	internal static void Begin(GameObject gameObject, bool scaling, Vector3 to, float time) {
		Tween t = gameObject.AddComponent<Tween>();
		t.scaling = scaling;
		t.from = scaling ? gameObject.transform.localScale : gameObject.transform.position;
		t.to = to;
		t.start = Time.time;
		t.time = time;
	}

	// ends on the value at the frame of its end time, whatever float time has lost on the way
	void Update() {
		float done = (Time.time - start) / time;
		Vector3 value = done >= 0.999f ? to : from + (to - from) * done;
		if(scaling) { transform.localScale = value; } else { transform.position = value; }
		if(done >= 0.999f) { Destroy(this); }
	}
}
