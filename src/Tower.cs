/*
 * Runs a tower that attacks enemies in one of two modes and can be sold or destroyed. Awake caches
 * the GameManager and two hidden child projectiles, Start applies per-type stats and then
 * schedules Fire every fireRate seconds. A Boomer grows an area effect, and a Shooter sends a copy
 * of its bullet at an enemy. The shared firing flag stops shots from overlapping.
 */
using UnityEngine;
using System.Collections;

public class Tower : MonoBehaviour {
	
	public GridPos pos;
	public Type towerType;
	public int cost;
	public float bulletPower;
	public bool firing;
	public bool dying;
	public Color boomerColor;
	public Color shooterColor;
	public GameObject dieParticles;
	
	private Material towerMat;
	private GameObject boomerBoom;
	private GameObject shooterBullet;
	private GameManager gm;
	
	public float fireRate = 2f;
	public float range = 3.8f;
	public int resaleValue = 2;
	
	private float _health = 100f;
	public float health {
		get { return _health; }
		// Any assignment that leaves health at zero or below calls Die at once; for example, 30
		// damage at 20 health gives -10.
		set {
			_health = value;
			if(_health <= 0f){ Die(); }
		}
	}
	
	public enum Type {
		Boomer = 0,
		Shooter = 1,
		Zapper = 2,
	}
	
	// Use this for initialization
	void Awake () {
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
		
		boomerBoom = transform.Find("BoomerBoom").gameObject;
		boomerBoom.SendMessage("SetPower", bulletPower);
		
		boomerBoom.SetActive(false);
		
		shooterBullet = transform.Find("ShooterBullet").gameObject;
		shooterBullet.SendMessage("SetPower", bulletPower);
		
		shooterBullet.SetActive(false);
		
		towerMat = renderer.material;
	}
	
	void Start(){
		if(towerType == Type.Boomer){
            range = 3.8f;
			bulletPower = 35f;
			boomerBoom.GetComponent<Bullet>().power = bulletPower;
			cost = gm.towerCosts[Type.Boomer];
			towerMat.color = boomerColor;
			
			transform.Find("ShooterRange").gameObject.SetActive(false);
		}
		
		if(towerType == Type.Shooter){
            fireRate = 1f;
            range = 2.1f;
			bulletPower = 50f;
			cost = gm.towerCosts[Type.Shooter];
			towerMat.color = shooterColor;
		}
		
		// This runs after the type block, so a Shooter fires every 1 s and a Boomer at its
		// serialized fireRate.
		InvokeRepeating("Fire", 0.0f, fireRate);
	}
	
	void Update(){
		
	}
	
	void OnTriggerEnter(Collider c){
		// Shooters also fire on contact; if a shot is already in progress, the firing flag makes
		// the extra call return without firing.
		if(c.CompareTag("Enemy") && towerType == Type.Shooter){
			FireShooter();
		}
	}
	
	public void Fire(){
		if(towerType == Type.Boomer){ FireBoom(); }
		if(towerType == Type.Shooter){ FireShooter(); }
	}
	
	public void FireBoom(){
		if(!firing && !dying){
			StartCoroutine(ExpandBoom());
		}
	}
	
	public IEnumerator ExpandBoom(){
		if(firing){ yield break; }
		
		firing = true;
		boomerBoom.SetActive(true);
		
		gm.sm.Play("boomer");
		
		LeanTween.scale(boomerBoom, new Vector2(range, range) , 0.8f);	// Fire radius comes in, drawn on map
		yield return new WaitForSeconds(0.81f);			// Have to wait for LeanTween to finish, 0.81 = 0.8 lee + 0.01
		// Shrinking back lets the next tween grow from small again.
		boomerBoom.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		boomerBoom.SetActive(false);
		
		firing = false;
	}
	
	// Lazer Zapper shooter that finds first target in range and blasts once
	public void FireShooter(){
		StartCoroutine(FindTargetAndFire());
	}
	
	public IEnumerator FindTargetAndFire(){
		if(firing){ yield break; }
		firing = true;
		
		GameObject ego = new GameObject();
		GameObject[] l = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject go in l){
			Enemy tmp_e = go.GetComponent<Enemy>();
			// The test is a square of half-width range, not a circle. Because the bounds are
			// strict, range 2.1 around x=5 accepts 3 through 7 for whole numbers.
			if(tmp_e.pos.x < pos.x + range && tmp_e.pos.x > pos.x - range && tmp_e.pos.y < pos.y + range && tmp_e.pos.y > pos.y - range){
				Destroy(ego);
				ego = go;
				break;
			}
			else {
				if(ego != go){ Destroy(ego); }
			}
		}
		
		if(ego == null){ firing = false; yield break; }
		Enemy e = ego.GetComponent<Enemy>();
		if(e == null){ Destroy(ego); firing = false;  yield break; }
		
		
		
		GameObject bullet = Instantiate(shooterBullet, transform.position, Quaternion.identity) as GameObject;
		bullet.SetActive(true);
		bullet.transform.parent = transform;
		bullet.GetComponent<ShooterBullet>().target = e.transform;
		bullet.GetComponent<Bullet>().power = bulletPower;
		
		gm.sm.Play("lightlaunch");
		
		iTween.MoveTo(bullet, e.transform.position, 0.4f);
		yield return new WaitForSeconds(0.45f);
		
		// The two waits add up to fireRate, so firing stays set for one full period.
		yield return new WaitForSeconds(fireRate - 0.45f);
		firing = false;
		yield break;
	}
	
	public void Refund(){
		gm.money = gm.money + resaleValue;
		
		Destroy(gameObject);
	}
	
	public void Die(){
		gm.gridsquares[pos.x, pos.y].ph = 1f;
		dieParticles.SetActive(true);
		// Unparenting keeps the particles alive after the tower is destroyed.
		dieParticles.transform.parent = null;
		
		gm.sm.Play("explosion1");
		Destroy(gameObject);
	}
}
