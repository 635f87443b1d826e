/*
 * Torpedo pickup: when the player enters the trigger it destroys itself and calls Addtorpedo with
 * torped on the Astrofish found in Start.
 */
using UnityEngine;

public class addammo : MonoBehaviour {
	private Transform target;
	public int torped = 5;
	// Use this for initialization
	void Start () {
		GameObject Go = GameObject.FindGameObjectWithTag("Player");
		target = Go.transform;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Destroy(gameObject);
			Astrofish script = (Astrofish)target.GetComponent("Astrofish");
            script.Addtorpedo(torped);
		}
	}
}
