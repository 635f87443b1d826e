/*
 * Runs a death sequence: stops emission and collision, spawns an explosion, disables control,
 * fades the camera to black, then reloads the current level.
 */
using UnityEngine;

public class imDie : MonoBehaviour {
	
	public GameObject explosion;
	
	
	public void imDies()
	{	
		MobclixAndroid.hideBanner(false);
		
		if(GetComponent<ParticleEmitter>())
		{
			GetComponent<ParticleEmitter>().emit = false;
		}
		GetComponent<CapsuleCollider>().enabled = false;
		Instantiate(explosion, transform.position, transform.rotation);
				BroadcastMessage("Delete");
		GetComponent<Astrofish>().enabled = false;	
		GetComponent<FadeCamera>().enabled = true;	
		FadeCamera camfader = (FadeCamera)transform.GetComponent("FadeCamera");

camfader.StartFade( new Color(0,0,0,1),  2f );
// The two-second delay matches the fade length, so the level reloads once the screen is black.
Invoke("Reload", 2);
	}
	
		public void Reload()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
