/*
 * Health pickup: when the player enters the trigger it destroys itself and calls AddBonusHealth
 * with hp on the Astrofish found in Start.
 */
using UnityEngine;

public class addhitpoint : MonoBehaviour {
	private Transform target;
	public int hp = 20;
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
            script.AddBonusHealth(hp);
		}
	}
}
