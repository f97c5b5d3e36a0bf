/*
 * Removes the bullet once its target is unset or destroyed.
 */
using UnityEngine;

public class ShooterBullet : MonoBehaviour {
	
	public Transform target;
	
	void Update () {
		if(target == null)
		{
			Destroy(gameObject);
		}
	}
}
