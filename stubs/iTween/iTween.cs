// Stands in for the iTween plug-in: MoveTo eases a GameObject's world position as LeanTween.move does.
using UnityEngine;

public class iTween {
	public static void MoveTo(GameObject target, Vector3 position, float time) {
		LeanTween.move(target, position, time);
	}
}
