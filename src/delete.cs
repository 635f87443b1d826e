/*
 * Its public Delete method destroys the GameObject that this component is on.
 */
using UnityEngine;

public class delete : MonoBehaviour {

	public void Delete () {
		Destroy(gameObject);
	}
}
