using UnityEngine;

public class CamTrigActiv : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		this.useGUILayout = false;
	}

	public void Shake(){
		
	    // Needs an Animation component holding a clip named "cam_BoomShake".
	    this.animation.Play("cam_BoomShake");
	}
}
