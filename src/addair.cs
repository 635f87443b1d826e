/*
 * Air pickup: when the player enters the trigger, the object destroys itself and calls AddAir with
 * air on the Astrofish found by tag in Start.
 */
using UnityEngine;

public class addair : MonoBehaviour {
	private Transform target;
	public int air = 25;
	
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
            script.AddAir(air);
		}
	}
}
