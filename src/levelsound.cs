/*
 * In Awake, starts the looping clip only when "Player MusicOff" is 0.
 */
using UnityEngine;

public class levelsound : MonoBehaviour {
	public AudioClip menuClip;
	int statMusic;
	private void Awake()
	{
		statMusic = PlayerPrefs.GetInt("Player MusicOff");
		if(statMusic == 0)
		{
			audio.Play();
			audio.clip = menuClip;
			audio.Play();
			audio.loop = true;
		}
	}
}
