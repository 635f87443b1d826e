/*
 * When the player enters the trigger, progress is saved, the camera fades to black after two
 * seconds, and two seconds later a scene loads; a range enemy entering takes 200 damage instead.
 */
using UnityEngine;
using System.Collections;

public class NextLoadLevel : MonoBehaviour
{
	
IEnumerator OnTriggerEnter (Collider other)
    {
		
		if(other.tag == "Player") 
		{
		Astrofish playerInfo = (Astrofish) other.GetComponent("Astrofish");
		playerInfo.SavePrefs();
		Debug.Log("Send save!");
				
		yield return new WaitForSeconds(2);
		
		other.GetComponent<FadeCamera>().enabled = true;
		FadeCamera playerFade = (FadeCamera) other.GetComponent("FadeCamera");
		playerFade.StartFade(new Color(0f, 0f, 0f, 1f), 2);
		
		
		
		// Scene indices below 11 go to the loading scene, and index 11 returns to the menu.
		if (Application.loadedLevel<11) {
		yield return new WaitForSeconds(2);
        Application.LoadLevel("0_loading");
		}
		
		if (Application.loadedLevel==11) {
		yield return new WaitForSeconds(2);
        Application.LoadLevel("0_mainmenu");
		}
		
		}
		
		if(other.tag == "RangeEnemy") 
		{
		RangeMeleeAI playerInfo = (RangeMeleeAI) other.GetComponent("RangeMeleeAI");
		playerInfo.AddjustCurrentHealth(-200);
		yield return null;
		}
		
	
    }

}
