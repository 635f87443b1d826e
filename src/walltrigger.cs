/*
 * Destroys any collider entering this trigger that is tagged Enemy, RangeEnemy or Fish.
 */
using UnityEngine;

public class walltrigger : MonoBehaviour {
	
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Enemy") Destroy(other.gameObject);
		if(other.tag == "RangeEnemy") Destroy(other.gameObject);
		if(other.tag == "Fish") Destroy(other.gameObject);
	}
}
