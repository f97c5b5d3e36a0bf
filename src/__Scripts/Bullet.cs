using UnityEngine;

public class Bullet : MonoBehaviour {
	
	public float power;
	//the Shooter's bullet dies on a hit; the Boomer's blast strikes all that it sweeps
	public bool dieOnHit;
	
	public void SetPower(float p)
	{
		power = p;
	}
	
	public void KillBulletIfItIsSupposedToDie()
	{
		if(dieOnHit)
		{
			Destroy(gameObject);
		}
	}
}
