/*
 * Holds the chosen tower type and prices it from the GameManager found at Awake.
 */
using UnityEngine;

public class Toolbar : MonoBehaviour {
	
	public Tower.Type selectedTowerType;
	private GameManager gm;
	
	public int towerCost
	{
		get
		{
			return gm.towerCosts[selectedTowerType];
		}
	}
	
	void Awake () {
		gm = FindObjectOfType (typeof(GameManager)) as GameManager;
	}
}
