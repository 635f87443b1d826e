/*
 * Plays the boss's attack animations on request. DunkAnimSc takes a code: 1 plays the down attack
 * and 2 the up attack, both only once the 11 s timer has run out; 3 turns on looping and 4 stops
 * the animation. Update counts the timer down to 0, and while looping it picks a random attack
 * each time the timer hits zero, then restarts the timer.
 */
using UnityEngine;

public class dunkleosteusAnim : MonoBehaviour
{

		public int rnd;
	
		bool animloop;

		float ConstTimer = 11;

		float currentTime;

		public void  DunkAnimSc (int idam)
		{
				Debug.Log ("amin");
		
				if (idam == 1 && currentTime == 0) {
			
						animloop = false;
						animation.CrossFade ("boss_attack_dn");
						currentTime = ConstTimer;
				}
		
				if (idam == 2 && currentTime == 0) {	
			
						animloop = false;
						animation.CrossFade ("boss_attack_up");
						currentTime = ConstTimer;
				}
		
				if (idam == 3) {
						animloop = true;
				}
		
				if (idam == 4) {
			
						animation.Stop ();
						
				}
		}
	
		void  Update ()
		{
				currentTime -= Time.deltaTime ;
		
				if (currentTime <= 0) {
						currentTime = 0;			
				}
		
				if (animloop == true) {	
						// With integer arguments this returns 1 or 2, so 1 plays the up attack and
						// 2 the down attack.
						rnd = Random.Range (1, 3);
			
						if (currentTime == 0) {			
				
				
								if (rnd == 2) {
										animation.CrossFade ("boss_attack_dn");
								}
								if (rnd == 1) {
										animation.CrossFade ("boss_attack_up");				
								}
								if (rnd == 3) {
										animation.CrossFade ("boss_attack_up");				
								}
								currentTime = ConstTimer;
						}
				}
		}
}
