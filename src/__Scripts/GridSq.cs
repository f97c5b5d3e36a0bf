using UnityEngine;

public class GridSq : MonoBehaviour {
	
	public int x, y;
	public bool locked;
	public GameObject occupant;
	public float PhFadeRate;
	
	//the scent that enemies leave and follow, between 0 and 1
	private float _ph;
	public float ph
	{
		get
		{
			return _ph;
		}
		set
		{
			_ph = Mathf.Clamp(value, 0f, 1f);
		}
	}
	
	void Update () {
		ph -= PhFadeRate*Time.deltaTime;
	}
}
