using UnityEngine;

/// <summary>
/// Moves the level's camera rig forward along transform.right, the way the player flies, at speed
/// units per second. AddSpeed changes the speed; dieBoss slows the rig with it.
/// </summary>
public class cameraengine : MonoBehaviour {
	
	public float speed = 10f;
	
	public void AddSpeed(float sp){
		speed += sp;
	}
	
	void Update () {
		transform.position += transform.right * speed * Time.deltaTime;
	}
}
