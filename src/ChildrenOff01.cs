/*
 * Logs, deactivates and destroys its own object when Engin01Off runs.
 */
using UnityEngine;

public class ChildrenOff01 : MonoBehaviour {

	
	void Engin01Off(){
		Debug.Log ("Delete Engine 01");
		this.gameObject.active = false;
		Destroy(this.gameObject);
	}
	
}
