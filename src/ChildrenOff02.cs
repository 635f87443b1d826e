/*
 * Deactivates, then destroys, its own object when Engin02Off runs.
 */
using UnityEngine;

public class ChildrenOff02 : MonoBehaviour {

	
	void Engin02Off(){
		this.gameObject.active = false;
		Destroy(this.gameObject);
	}
}
