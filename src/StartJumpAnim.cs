/*
 * Passes JumpAnimID to JumpUP on the Astrofish of anything tagged Player that enters this trigger.
 */
using UnityEngine;

public class StartJumpAnim : MonoBehaviour {
	public int JumpAnimID;
	private void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player" )
		{
			Astrofish astrofish = (Astrofish)other.GetComponent("Astrofish");
			astrofish.JumpUP(JumpAnimID);
		}
	}
}
