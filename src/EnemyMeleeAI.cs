/*
 * Runs one small enemy whose type is picked by the shark, fish, newFishAI and Jellyfish flags.
 * Awake fills health and gives fish a swim animation. Start sets the score value from the saved
 * player level, schedules Kill after timeOut seconds, gives newFishAI a waypoint and finds the
 * "Mplayer" object as target. FixedUpdate keeps the enemy on the z = 0 plane and moves it by type.
 * Zero health in Update and contact with the player in OnCollisionEnter both end in Kill, and
 * score changes go to the Astrofish component on target.
 */
using UnityEngine;

public class EnemyMeleeAI : MonoBehaviour
{
		
		private Transform target;
		private Transform targetSpawn;
		private Transform myTransform;
		public int maxHealth = 20;
		public int curHealth;
		private float moveSpeed = 14;
		private float rotationSpeed = 1.5f;
		public GameObject explosion;
		public bool shark;
		public bool fish;
		public GameObject hpbox;
		public GameObject airbooble;
		public bool newFishAI;
		public bool Jellyfish;
		private int d;
		private float s;
		private float h;
	
		private int modscore;
		public float timeOut = 8;
	
		private float randX;
		private float randY;
	
		/// <summary>
		/// Chosen once per instance; Kill drops a pickup only when it equals 2.
		/// </summary>
		private int random = Random.Range (1, 4);

		void  Awake ()
		{
				curHealth = maxHealth;
				myTransform = transform;
		
				if (fish) {
						// Odd results choose "move1" and even results choose "move2".
						int rand = Random.Range (1, 6);
			
						if (rand == 1) {
								animation.CrossFade ("move1");
						}
						if (rand == 2) {
								animation.CrossFade ("move2");
						}
						if (rand == 3) {
								animation.CrossFade ("move1");
						}
						if (rand == 4) {
								animation.CrossFade ("move2");
						}
						if (rand == 5) {
								animation.CrossFade ("move1");
						}
						if (rand == 6) {
								animation.CrossFade ("move2");
						}
				}
		}

		void  Start ()
		{
				// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved level fish get
				// 5 + 2 × (0 − 4) = −3.
				int level = PlayerPrefs.GetInt ("Player Level");
			
				if (fish) {
						// Level 6 gives 5 + 2 × 2 = 9 points.
						modscore = 5 + 2 * (level - 4);
				}
				if (newFishAI) {
						modscore = 5 + 2 * (level - 4);
				}
				if (Jellyfish) {
						modscore = 5 + 2 * (level - 4);
				}
				if (shark) {
						// This check runs after the other types, so shark wins if several flags
						// are set; level 6 gives 10 + 5 × 2 = 20.
						modscore = 10 + 5 * (level - 4);
				}
				if (Jellyfish) {
						// Jellyfish drift speeds: sideways randX × 4 is at most 1.6 units/s, and
						// upward randY × 5 is 4 to 5 units/s.
						randX = Random.Range (0.0f, 0.4f);
				}
				if (Jellyfish) {
						randY = Random.Range (0.8f, 1f);
				}
		
				// Despawns the enemy after timeOut seconds (8 by default) even if it is never hit;
				// Kill still spawns the explosion and any drop.
				Invoke ("Kill", timeOut);
		
				if (newFishAI) {
						moveSpeed = 11;
						rotationSpeed = 1.0f;
						int randomspawn = Random.Range (1, 4);
			
						if (randomspawn == 1) {
								targetSpawn = GameObject.Find ("FishTargetOne").transform;
						}
			
						if (randomspawn == 2) {
								targetSpawn = GameObject.Find ("FishTargetTwo").transform;
						}
			
						if (randomspawn == 3) {
								targetSpawn = GameObject.Find ("FishTargetOne").transform;
						} 
			
						if (randomspawn == 4) {
								targetSpawn = GameObject.Find ("FishTargetTwo").transform;
						} 
				}
		
		
				// If no "Mplayer" exists, target stays null, and the shark steering and the score
				// calls read it.
				GameObject go = GameObject.Find ("Mplayer");
				if (go != null)
						target = go.transform;
		}



		void  FixedUpdate ()
		{

				// Runs each physics step before movement: only the z rotation and the x and y
				// position are kept.
				myTransform.eulerAngles = new Vector3 (0, 0, myTransform.eulerAngles.z);
				myTransform.position = new Vector3 (myTransform.position.x, myTransform.position.y, 0);
		

				if (shark) {
						// Slerp turns a fraction rotationSpeed × deltaTime of the remaining angle,
						// e.g. 1.5 × 0.02 = 0.03 per step, then moves along local negative x.
						myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.right * -moveSpeed * Time.deltaTime;
				}
				if (newFishAI) {
						myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetSpawn.position - myTransform.position), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.right * -moveSpeed * Time.deltaTime;
				}
		
				if (Jellyfish) {
						myTransform.position += myTransform.right * -randX * 4 * Time.deltaTime;
						myTransform.position += myTransform.up * randY * 5 * Time.deltaTime;
				}

		}

		void  Update ()
		{
				if (curHealth <= 0) {
			
						// Destroy in Kill takes effect after this frame's updates, so the score
						// line below still runs.
						Kill ();
						Astrofish astrofish = (Astrofish)target.GetComponent ("Astrofish");
						astrofish.AddScore (modscore);
			
				}
		}
	
		void  OnCollisionEnter (Collision collision)
		{
				// Fish cost only score, newFishAI 1 health plus score, sharks 5 health plus score;
				// jellyfish cost nothing but are still removed.
				if (collision.gameObject.tag == "Player") {
						Astrofish astrofish = (Astrofish)target.GetComponent ("Astrofish");
						if (fish) {
								astrofish.AddScore (-modscore);
						}
						if (newFishAI) {
								astrofish.AddjustCurrentHealth (-1);
								astrofish.AddScore (-modscore);
						}
						if (shark) {
								astrofish.AddjustCurrentHealth (-5);
								astrofish.AddScore (-modscore);
						}
						Kill ();
				}
		} 
		/// <summary>
		/// Clamps health to the range 0 to maxHealth.
		/// </summary>
		public void AddjustCurrentHealth (int adj)
		{
				curHealth += adj;
		
				if (curHealth < 0)
						curHealth = 0;
			
				if (curHealth > maxHealth)
						curHealth = maxHealth;
		}

		void  Kill ()
		{
		
				ParticleEmitter emitter = GetComponent<ParticleEmitter>();		
				// Stops the trail's emission before the object goes away.
				if (emitter)
						emitter.emit = false;		
				Instantiate (explosion, myTransform.position, myTransform.rotation);
		
				// Sharks drop a health box; other types drop an air bubble.
				if (shark && random == 2) {
						Instantiate (hpbox, myTransform.position, myTransform.rotation);	
				}
				if (fish && random == 2) {
						Instantiate (airbooble, myTransform.position, myTransform.rotation);	
				}
				if (newFishAI && random == 2) {
						Instantiate (airbooble, myTransform.position, myTransform.rotation);	
				}
				if (Jellyfish && random == 2) {
						Instantiate (airbooble, myTransform.position, myTransform.rotation);	
				}
		
				Destroy (gameObject);
		}

}
