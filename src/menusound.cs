/*
 * Plays looping menu music and keeps it across scene loads until the loaded scene index reaches 3
 * or higher, then destroys itself.
 */
using UnityEngine;

public class menusound : MonoBehaviour {
	public AudioClip menuClip;
	private int levelint;
	private void Awake()
	{
		audio.Play();
		audio.clip = menuClip;
		audio.Play();
		audio.loop = true;
		DontDestroyOnLoad(transform.gameObject);
	}
	void Update () {
		levelint = Application.loadedLevel;
		if(levelint >= 3)
		{
			Destroy(gameObject);
		}
	}
}
