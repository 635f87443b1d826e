using UnityEngine;

/// <summary>
/// Like dieBoss, but it watches the object named boss_traktor and stops the camera animation
/// instead of changing the speed.
/// </summary>
public class dieTractor : MonoBehaviour
{
	
bool start = true;
	void Update ()
	{
	GameObject boss = GameObject.Find ("boss_traktor");
		
		if	( boss == null) {
			animation.CrossFade("lvl_comp");
				
		if (start) {	
		
			GameObject cam = GameObject.Find("cam_sys_lvl4");
			Transform camera = cam.transform;
			// The wall lookups below run once only, guarded by start.
			camera.animation.Stop();
			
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
