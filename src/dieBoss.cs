/*
 * Once no object tagged boss remains, plays lvl_comp each frame and, on the first such frame,
 * slows the camera system and deletes both front walls.
 */
using UnityEngine;

public class dieBoss : MonoBehaviour
{
	
bool start = true;
	void Update ()
	{
	GameObject boss = GameObject.FindGameObjectWithTag ("boss");
		
		if	( boss == null) {
			animation.CrossFade("lvl_comp");
				
		if (start) {	
		
			cameraengine camengine = (cameraengine) GameObject.Find("cam_sys_lvl3.1").GetComponent("cameraengine");
			camengine.AddSpeed(-10);
			
			deleteWall wallM1 = (deleteWall) GameObject.Find("wall_front").GetComponent("deleteWall");
			wallM1.DeleteMe();
			
			deleteWall wallM2 = (deleteWall) GameObject.Find("wall_front_D").GetComponent("deleteWall");
			wallM2.DeleteMe();
		
		start = false;
			}
		}
			
	}
}
