/*
 * Damages any Tower it touches by its own Bullet power, then plays a sound and destroys itself, as
 * it also does 2 s after Start.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {
	
	private GameManager gm;
	
	void Awake () {
		gm = FindObjectOfType (typeof(GameManager)) as GameManager;
	}

	// Use this for initialization
	void Start () {
		Invoke("Die",2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider c) {
		if(c.CompareTag("Tower")) {
			Tower tower = c.GetComponent<Tower>();
			tower.health -= transform.GetComponent<Bullet>().power;
			Die();
		}
	}
	
	public void Die()
	{
		gm.sm.Play("plink");
		Destroy(this.gameObject);
	}
}
