using UnityEngine;

/// <summary>
/// Sends CurrentAnimation to the boss's animator when a "DinamikSpawn" collider enters. An object
/// tagged "boss" must exist at Start.
/// </summary>
public class dunkleosteusTrigger : MonoBehaviour
{
		public int CurrentAnimation;
		private Transform other;


		void  Start ()
		{
				GameObject go = GameObject.FindGameObjectWithTag ("boss");
				other = go.transform;
		}		
		void  OnTriggerEnter (Collider target)
		{
				if (target.tag == "DinamikSpawn") {
			
						Debug.Log ("Boss comming!" + target.name);
						dunkleosteusAnim Dunk = (dunkleosteusAnim)other.GetComponent ("dunkleosteusAnim");
						Dunk.DunkAnimSc (CurrentAnimation);
				}
		}
}
