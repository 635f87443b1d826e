/*
 * On start, finds the camera tagged MainCamera and triggers its shake, so the view shakes once
 * whenever this object appears.
 */
using UnityEngine;

public class shake_onexpl : MonoBehaviour {

private Transform target;

    // Use this for initialization
    void Start () {
		GameObject cameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		target = cameraGO.transform;
        CamTrigActiv activator = (CamTrigActiv)target.GetComponent("CamTrigActiv");
        activator.Shake();
    }
}
