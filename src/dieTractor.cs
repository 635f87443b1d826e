/*
 * Once the object named boss_traktor is gone, plays lvl_comp each frame and, on the first such
 * frame only, stops the camera system's animation and deletes both front walls.
 */
using UnityEngine;

public class dieTractor : MonoBehaviour
{
	
bool start = true;
	void Update ()
	{
	GameObject boss = GameObject.Find ("boss_traktor");
		
		if	( boss == null) {
			animation.CrossFade("lvl_comp");
				
		if (start) {	
		
			Transform camera = GameObject.Find("cam_sys_lvl4").transform;
			camera.animation.Stop();
			
			deleteWall wallM1 = (deleteWall) GameObject.Find("wall_front").GetComponent("deleteWall");
			wallM1.DeleteMe();
			
			deleteWall wallM2 = (deleteWall) GameObject.Find("wall_front_D").GetComponent("deleteWall");
			wallM2.DeleteMe();
		
		start = false;
			}
		}
			
	}
}
