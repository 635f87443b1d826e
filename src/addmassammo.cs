/*
 * Ammo pickup: when the player enters the trigger it destroys itself and calls AddMassAmmo with
 * massammo on the Astrofish found by tag in Start.
 */
using UnityEngine;

public class addmassammo : MonoBehaviour {
	private Transform target;
	public int massammo = 20;
	// Use this for initialization
	void Start () {
		GameObject Go = GameObject.FindGameObjectWithTag("Player");
		target = Go.transform;
		Debug.Log("im target");
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Destroy(gameObject);
			Astrofish script = (Astrofish)target.GetComponent("Astrofish");
            script.AddMassAmmo(massammo);
		}
	}
}
