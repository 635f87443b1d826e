/*
 * When the player collides with it, calls AddSpeed(0.02) on the SeekSteer of target and destroys
 * itself.
 */
using UnityEngine;

public class startfollow : MonoBehaviour {
	public Transform target;
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Player")
		{
			SeekSteer seekSteer = (SeekSteer)target.GetComponent("SeekSteer");
			seekSteer.AddSpeed(0.02f);
			Debug.Log("AddSpeed");
			Destroy(gameObject);
		}
	}
}
