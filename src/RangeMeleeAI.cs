/*
 * Runs a ranged enemy that is either a normal foe or a boss. A normal foe matches the player's
 * height through its rigidbody velocity, stays between 20 and 45 units from the player, fires guns
 * and rockets on cooldowns by broadcasting messages, and shortens the rocket cooldown every 30 s.
 * A boss waits until the main camera is within range, then moves, fires, shows a seven-stage
 * health bar built from UIToolkit sprites, swaps meshes at two-thirds and one-third health, and
 * spawns LevelEnd on death. Damage arrives through AddjustCurrentHealth, and touching the player
 * costs the player 100 health.
 */
using UnityEngine;

/// <summary>
/// Both boss phase changes look up the MeshFilter to swap meshes.
/// </summary>
[RequireComponent (typeof(MeshFilter))]

public class RangeMeleeAI : MonoBehaviour
{
	private Transform target;
	private Transform targetcam;
	private float attackTimerGun;
	private float attackTimerRocket;

	public  int maxHealth = 100;

	private float moveSpeed = 0.4f;

	/// <summary>
	/// Distance band for normal foes: closer than minDistance they back off, and farther than
	/// maxDistance they approach.
	/// </summary>
	private float minDistance = 20.0f;
	private float maxDistance = 45.0f;

	private float cooldownGun = 0.6f;
	private float cooldownRocket = 4.0f;

	private int curHealth = 100;
	public bool ifBoss;

	private Transform myTransform;

	public GameObject explosion;
	public GameObject ammobox;
	public GameObject hpbox;
	private int d;
	private float s;
	private float h;

	/// <summary>
	/// Loot roll from 1 to 5: 1 drops ammo, 2 drops health, and 3 to 5 drop nothing.
	/// </summary>
	private int random;
	private int modscore;

	/// <summary>
	/// Each phase flag is cleared when its phase runs, so each phase change happens once.
	/// </summary>
	private bool phaseOne = true;
	private bool phaseTwo = true;

	public Mesh mesh01;
	public Mesh mesh02;
	public GameObject engin01;
	public GameObject engin02;
	public GameObject LevelEnd;

	private UISprite BossHealth1;
	private UISprite BossHealth2;
	private UISprite BossHealth3;
	private UISprite BossHealth4;	
	private UISprite BossHealth5;
	private UISprite BossHealth6;
	private UISprite BossHealth7;
	private UISprite bossHealthBg;
	public UIToolkit GUIToolkit;


	/// <summary>
	/// Stays false until the main camera first comes within range, and is never reset.
	/// </summary>
	private bool goboss;

	public float range;	
	private Transform mainCamera;
	/// <summary>
	/// Period of the rocket speed-up; timerAttack counts down from it.
	/// </summary>
	private float StartTimer;
	private float timerAttack;

	void  Awake ()
	{
		if (ifBoss) {
			mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
			goboss = false;
			GUIToolkit = FindObjectOfType (typeof(UIToolkit)) as UIToolkit;
		}
		myTransform = transform;
		random = Random.Range (1, 6);
		StartTimer = 30;
		timerAttack = StartTimer;
	}

	void  Start ()
	{
		// With integer arguments Random.Range returns 2 or 3, which is also the delay before the
		// first rocket.
		cooldownRocket = (int)Random.Range (2, 4);
		GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
		target = playerObject.transform;
		attackTimerRocket = cooldownRocket;
		curHealth = maxHealth;
		int level = PlayerPrefs.GetInt ("Player Level");
		// Level 6 gives 30 + 10 × 2 = 50 points; a missing level (0) gives −10.
		modscore = 30 + 10 * (level - 4);
		if (ifBoss) {
			curHealth = maxHealth;
			// All eight sprites are anchored to the top-right corner and overlap; Update shows one
			// stage at a time.
			bossHealthBg = UI.firstToolkit.addSprite ("boss_bg.png", 0, 0, 3);
			bossHealthBg.positionFromTopRight (0, 0);
			BossHealth1 = UI.firstToolkit.addSprite ("boss_hp_1.png", 0, 0, 0);
			BossHealth1.positionFromTopRight (0, 0);	
			BossHealth2 = UI.firstToolkit.addSprite ("boss_hp_2.png", 0, 0, 0);
			BossHealth2.positionFromTopRight (0, 0);
			BossHealth3 = UI.firstToolkit.addSprite ("boss_hp_3.png", 0, 0, 0);	
			BossHealth3.positionFromTopRight (0, 0);
			BossHealth4 = UI.firstToolkit.addSprite ("boss_hp_4.png", 0, 0, 0);
			BossHealth4.positionFromTopRight (0, 0);
			BossHealth5 = UI.firstToolkit.addSprite ("boss_hp_5.png", 0, 0, 0);	
			BossHealth5.positionFromTopRight (0, 0);
			BossHealth6 = UI.firstToolkit.addSprite ("boss_hp_6.png", 0, 0, 0);
			BossHealth6.positionFromTopRight (0, 0);
			BossHealth7 = UI.firstToolkit.addSprite ("boss_hp_7.png", 0, 0, 0);
			BossHealth7.positionFromTopRight (0, 0);
		}
	}
	
	void  FixedUpdate ()
	{
		// Keeps the x and y rotation, zeroes the z rotation and holds the object on z = 0.
		myTransform.eulerAngles = new Vector3 (myTransform.eulerAngles.x, myTransform.eulerAngles.y, 0);
		myTransform.position = new Vector3 (myTransform.position.x, myTransform.position.y, 0);
		
		if (!ifBoss) {
			h = target.transform.position.y - myTransform.position.y;
			
			// Vertical speed grows with the height gap: a gap of 10 gives 10 units/s toward the
			// player's height.
			rigidbody.velocity = myTransform.up * h;
			
			float distance = Vector3.Distance (target.position, myTransform.position);
			
			Vector3 vectorToTarget = target.position - myTransform.position;
			
			
			// Between the two limits, d and s keep their last values, so the foe keeps its
			// previous motion. Both start at 0, so there is no horizontal drift until a limit is
			// first crossed. At distance 10 the step is −1 × 0.4 × 3 = −1.2 times the 10-unit
			// vector, i.e. 12 units/s away.
			if (distance <= minDistance) {
				
				
				
				d = -1;
				s = 3;
			}
			
			if (distance >= maxDistance) {
				
				
				
				d = 1;
				s = 1;
				
			}
			myTransform.position += (d) * vectorToTarget * moveSpeed * s * Time.deltaTime;
			
		}
		
		if (ifBoss && goboss == true) {
			h = (target.transform.position.y - myTransform.position.y);
			
			rigidbody.velocity = myTransform.up * h;
			
			float distance = Vector3.Distance (target.position, myTransform.position);
			
			Vector3 vectorToTarget = target.transform.position - myTransform.position;
			
			
			// Within 40 the factor is −1 × (0.4 + 0.1) = −0.5, so at distance 30 the boss backs
			// off at 15 units/s. Beyond 40 the factor is 1 × (0.4 − 0.4) = 0, so only the vertical
			// velocity moves it.
			if (distance <= 40) {
				
				
				
				d = -1;
				s = 0.1f;
			}
			
			else if (distance >= 40) {
				
				
				
				d = 1;
				s = -0.40f;
				
			}
			myTransform.position += (d) * vectorToTarget * (0.4f + s) * Time.deltaTime;
			
		}
		
	}

	void  Update ()
	{
		if (!ifBoss) {
			// Every 30 s, rockets speed up by one second of cooldown, down to 1 s. The boss gets
			// 0.5 s below, down to 0.5 s.
			timerAttack -= Time.deltaTime ;
			if (timerAttack <= 0) {
				
				
				if (cooldownRocket > 1)
					cooldownRocket -= 1;
				timerAttack = StartTimer;
			}
		}
		// Draws in the editor's scene view only.
		Debug.DrawLine (target.position, myTransform.position, Color.yellow);
		
		if (!ifBoss) {
			if (curHealth <= 0) {
				
				// Destroy is deferred, so the score is still awarded on this frame.
				Kill ();
				Astrofish fish = (Astrofish)target.GetComponent ("Astrofish");
				fish.AddScore (modscore);
			}
			
			FireGun ();
			FireRocket ();
		}
		
		if (ifBoss) {
			
			
			// Activation is judged from the main camera's distance, not the player's.
			float distance = Vector3.Distance (mainCamera.position, myTransform.position);
			
			if (distance <= range) {
				goboss = true;
			}
			// Time.deltaTime is 0 while the time scale is 0, so all bar sprites hide while the
			// game is paused.
			if (Time.deltaTime == 0) {
				bossHealthBg.hidden = true;
				BossHealth1.hidden = true;
				BossHealth2.hidden = true;
				BossHealth3.hidden = true;
				BossHealth4.hidden = true;
				BossHealth5.hidden = true;
				BossHealth6.hidden = true;
				BossHealth7.hidden = true;	
			} else {
				
				bossHealthBg.hidden = false;
			}
		}
		
		
		
		
		// goboss is only set in the boss branch, so this block runs for an activated boss alone.
		if (goboss == true) {
			timerAttack -= Time.deltaTime ;
			if (timerAttack <= 0) {
				
				
				if (cooldownRocket > 0.5f)
					cooldownRocket -= 0.5f;
				timerAttack = StartTimer;
			}
			
			
			if (ifBoss) {
				
				if (Time.deltaTime == 0) {
					BossHealth1.hidden = true;
					BossHealth2.hidden = true;
					BossHealth3.hidden = true;
					BossHealth4.hidden = true;
					BossHealth5.hidden = true;
					BossHealth6.hidden = true;
					BossHealth7.hidden = true;
					bossHealthBg.hidden = true;
				} else {
					
					bossHealthBg.hidden = false;
				}
				
				
				
				if (Time.deltaTime != 0) {
					
					
					
					// Checks run from full to empty, and the last match wins. For maxHealth 100
					// (multiply before divide): 87–100 show stage 7, ≤86 stage 6, ≤72 stage 5,
					// ≤58 stage 4, ≤43 stage 3, ≤29 stage 2, ≤15 stage 1, and ≤0 shows none.
					if (curHealth > maxHealth - maxHealth * 1 / 7) {
						
						
						BossHealth1.hidden = true;
						BossHealth2.hidden = true;
						BossHealth3.hidden = true;
						BossHealth4.hidden = true;
						BossHealth5.hidden = true;
						BossHealth6.hidden = true;
						BossHealth7.hidden = false;
					}
					
					
					if (curHealth <= maxHealth - maxHealth * 1 / 7) {
						BossHealth1.hidden = true;
						BossHealth2.hidden = true;
						BossHealth3.hidden = true;
						BossHealth4.hidden = true;
						BossHealth5.hidden = true;
						BossHealth6.hidden = false;
						BossHealth7.hidden = true;
					}
					
					
					if (curHealth <= maxHealth - maxHealth * 2 / 7) {
						BossHealth1.hidden = true;
						BossHealth2.hidden = true;
						BossHealth3.hidden = true;
						BossHealth4.hidden = true;
						BossHealth5.hidden = false;
						BossHealth6.hidden = true;
						BossHealth7.hidden = true;
					}
					
					
					
					if (curHealth <= maxHealth - maxHealth * 3 / 7) {
						BossHealth1.hidden = true;
						BossHealth2.hidden = true;
						BossHealth3.hidden = true;
						BossHealth4.hidden = false;
						BossHealth5.hidden = true;
						BossHealth6.hidden = true;
						BossHealth7.hidden = true;
					}
					
					
					if (curHealth <= maxHealth - maxHealth * 4 / 7) {
						BossHealth1.hidden = true;
						BossHealth2.hidden = true;
						BossHealth3.hidden = false;
						BossHealth4.hidden = true;
						BossHealth5.hidden = true;
						BossHealth6.hidden = true;
						BossHealth7.hidden = true;
					}
					
					
					if (curHealth <= maxHealth - maxHealth * 5 / 7) {
						BossHealth1.hidden = true;
						BossHealth2.hidden = false;
						BossHealth3.hidden = true;
						BossHealth4.hidden = true;
						BossHealth5.hidden = true;
						BossHealth6.hidden = true;
						BossHealth7.hidden = true;
					}
					
					
					if (curHealth <= maxHealth - maxHealth * 6 / 7) {
						BossHealth1.hidden = false;
						BossHealth2.hidden = true;
						BossHealth3.hidden = true;
						BossHealth4.hidden = true;
						BossHealth5.hidden = true;
						BossHealth6.hidden = true;
						BossHealth7.hidden = true;	
					}
					
					
					
					
					// At zero health this overrides the stage choice above and also hides the
					// background.
					if (curHealth <= 0) {
						bossHealthBg.hidden = true;
						BossHealth1.hidden = true;
						BossHealth2.hidden = true;
						BossHealth3.hidden = true;
						BossHealth4.hidden = true;
						BossHealth5.hidden = true;
						BossHealth6.hidden = true;
						BossHealth7.hidden = true;	
					}
				}
				
				
				
				if (curHealth <= 0) {
					Kill ();
					
					// The player is looked up again by tag before the score is awarded.
					GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
					target = playerObject.transform;
					Astrofish fish = (Astrofish)target.GetComponent ("Astrofish");
					fish.AddScore (modscore);
					
					
					
				}	
				
				
				FireGun ();
				FireRocket ();
				
				// For maxHealth 100 this triggers at 100 − 33 = 67. It swaps the mesh, shakes the
				// camera through its CamTrigActiv, spawns engin01 and broadcasts Engin01Off to
				// this object and its children.
				if (phaseOne == true && curHealth <= maxHealth - maxHealth * 1 / 3) {
					
					
					Debug.Log ("Faza 1");
					
					
					((MeshFilter)GetComponent (typeof(MeshFilter))).mesh = mesh01;
					
					
					GameObject playerCamera = GameObject.FindGameObjectWithTag ("MainCamera");
					targetcam = playerCamera.transform;
					CamTrigActiv CamActiv = (CamTrigActiv)targetcam.GetComponent ("CamTrigActiv");
					CamActiv.Shake ();
					
					
					Instantiate (engin01, myTransform.position, myTransform.rotation);
					BroadcastMessage ("Engin01Off");
					
					phaseOne = false;
					
					
				}
				
				
				
				// For maxHealth 100 this triggers at 100 − 66 = 34. A hit that drops health from
				// above 67 to 34 or less runs both phases in one frame, leaving mesh02.
				if (phaseTwo == true && curHealth <= maxHealth - maxHealth * 2 / 3) {		
					
					Debug.Log ("Faza 2");
					
					
					((MeshFilter)GetComponent (typeof(MeshFilter))).mesh = mesh02;
					
					
					
					GameObject playerCamera = GameObject.FindGameObjectWithTag ("MainCamera");
					targetcam = playerCamera.transform;
					CamTrigActiv CamActiv = (CamTrigActiv)targetcam.GetComponent ("CamTrigActiv");
					CamActiv.Shake ();
					
					
					Instantiate (engin02, myTransform.position, myTransform.rotation);
					phaseTwo = false;
					
					BroadcastMessage ("Engin02Off");
					
					
					
				}
				
				
				
			}
		}
	}	
	
	
	void  OnCollisionEnter (Collision collision)
	{
		// A normal foe is destroyed by the contact; the boss stays.
		if (collision.gameObject.tag == "Player") {
			
			Attack ();
			if (!ifBoss) {
				Kill ();
			}	
		}
	} 
	
	/// <summary>
	/// Tints the material red, and bossDamageDown restores white 0.1 s later.
	/// </summary>
	public void bossDamageUp ()
	{  
		renderer.material.color = Color.red;
		Invoke ("bossDamageDown", 0.1f);
	}
	
	public void bossDamageDown ()
	{
		renderer.material.color = Color.white;
	}
	
	
	/// <summary>
	/// Negative adj is damage. The flash or damageUp broadcast fires on every call, healing
	/// included, and health is then clamped to 0 to maxHealth.
	/// </summary>
	public void AddjustCurrentHealth (int adj)
	{
		
		curHealth += adj;
		
		if (!ifBoss) {
			BroadcastMessage ("damageUp");
		}
		if (ifBoss) {
			bossDamageUp ();
		}
		
		if (curHealth < 0) {
			curHealth = 0;
		}
		
		
		if (curHealth > maxHealth) {
			curHealth = maxHealth;
		}
	}
	
	void Attack ()
	{
		GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
		target = playerObject.transform;
		Astrofish fish = (Astrofish)target.GetComponent ("Astrofish");
		// Contact always costs the player 100 health plus this enemy's score value.
		fish.AddjustCurrentHealth (-100);
		fish.AddScore (-modscore);
	}
	
	void  Kill ()
	{
		
		ParticleEmitter emitter = GetComponent<ParticleEmitter>();		
		if (emitter)
			emitter.emit = false;		
		Instantiate (explosion, myTransform.position, myTransform.rotation);
		
		if (random == 1) {
			Instantiate (ammobox, myTransform.position, myTransform.rotation);
		}
		if (random == 2) {
			Instantiate (hpbox, myTransform.position, myTransform.rotation);
		}	
		// A boss also spawns LevelEnd, on top of any loot roll.
		if (ifBoss) {
			Instantiate (LevelEnd, myTransform.position, myTransform.rotation);
		}
		
		
		Destroy (gameObject);
	}	
	
	
	void  FireGun ()
	{
		// Negative results are clamped to 0 so the equality check below fires. The timer starts at
		// 0, so the first shot comes on the first call. With cooldown 0.6 and frames of 0.25 s it
		// goes 0.35, 0.1, then −0.15 → 0 and fires, one shot per 0.75 s.
		if (attackTimerGun > 0.0f) {
			attackTimerGun -= Time.deltaTime;
			
		}
		if (attackTimerGun < 0.0f) {
			attackTimerGun = 0;
		}
		
		
		if (attackTimerGun == 0) {
			BroadcastMessage ("EnemyAttackGun");
			attackTimerGun = cooldownGun;
		}
	}
	
	void  FireRocket ()
	{
		if (attackTimerRocket > 0.0f) {
			attackTimerRocket -= Time.deltaTime;
			
		}
		if (attackTimerRocket < 0.0f) {
			attackTimerRocket = 0;
		}
		
		
		// cooldownRocket is read at each shot, so a shortened cooldown applies from the next
		// rocket.
		if (attackTimerRocket == 0) {
			BroadcastMessage ("EnemyAttackRocket");
			attackTimerRocket = cooldownRocket;
		}
	}
	
}
