/*
 * When a collider tagged "DinamikSpawn" enters this trigger, passes CurrentAnimation to the
 * dunkleosteusAnim component on the object tagged "boss", which is found once in Start.
 */
using UnityEngine;

public class dunkleosteusTrigger : MonoBehaviour
{
		public int CurrentAnimation;
		private Transform boss;


		void  Start ()
		{
				boss = GameObject.FindGameObjectWithTag ("boss").transform;
		}		
		void  OnTriggerEnter (Collider other)
		{
				if (other.tag == "DinamikSpawn") {
			
						Debug.Log ("Boss comming!" + other.name);
						dunkleosteusAnim Dunk = (dunkleosteusAnim)boss.GetComponent ("dunkleosteusAnim");
						Dunk.DunkAnimSc (CurrentAnimation);
				}
		}
}
