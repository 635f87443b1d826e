using UnityEngine;

/// <summary>
/// Once no object tagged "boss" remains, plays the level-complete animation and, only once, slows
/// the level camera and removes both front walls.
/// </summary>
public class dieBoss : MonoBehaviour
{
	
bool start = true;
	void Update ()
	{
	GameObject boss = GameObject.FindGameObjectWithTag ("boss");
		
		if	( boss == null) {
			animation.CrossFade("lvl_comp");
				
		// The start flag keeps the walls from being deleted twice; both walls must exist when this
		// first runs.
		if (start) {	
		
			GameObject cam = GameObject.Find("cam_sys_lvl3.1");
			Transform camera = cam.transform;
			cameraengine camengine = (cameraengine) camera.GetComponent("cameraengine");
			camengine.AddSpeed(-10);
			
			GameObject fwall = GameObject.Find("wall_front");
			Transform wallF = fwall.transform;
			deleteWall wallM1 = (deleteWall) wallF.GetComponent("deleteWall");
			wallM1.DeleteMe();
			
			GameObject fwall2 = GameObject.Find("wall_front_D");
			Transform wallF2 = fwall2.transform;
			deleteWall wallM2 = (deleteWall) wallF2.GetComponent("deleteWall");
			wallM2.DeleteMe();
		
		start = false;
			}
		}
			
	}
}
