/*
 * Shows the game-over panel by activating the child named GameOver.
 */
using UnityEngine;

public class HUD : MonoBehaviour {
	
	public void showGameOver()
	{
		transform.Find("GameOver").gameObject.SetActive(true);
	}
}
