/*
 * Trigger that calls Jump with JumpTriggerID on a player that enters and takes 50 health from a
 * RangeEnemy through AddjustCurrentHealth.
 */
using UnityEngine;

public class startJump : MonoBehaviour {
	
	public int JumpTriggerID;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Astrofish astrofish = (Astrofish)other.GetComponent("Astrofish");
            astrofish.Jump(JumpTriggerID);	
		}
		if(other.tag == "RangeEnemy")
		{
			RangeMeleeAI enemy = (RangeMeleeAI)other.GetComponent("RangeMeleeAI");
            enemy.AddjustCurrentHealth(-50);
		}
	}
}
