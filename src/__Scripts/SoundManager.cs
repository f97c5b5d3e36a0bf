/*
 * Plays every clip whose name matches, each once, through the object's AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public AudioClip[] clips;
	
	public void Play(string clipName)
	{
		foreach(AudioClip clip in clips)
		{
			if(clip.name == clipName)
			{
				audio.PlayOneShot(clip);
			}
		}
	}
}
