/*
 * Spawns prefabs at its own position on three separate countdowns and moves the object up and down
 * between two heights. When a countdown reaches zero it spawns one random prefab, but only if
 * fewer objects with the matching tag exist than the matching limit, and then restarts from the
 * matching time value. Other components change limits and times through the public setters.
 * SpawnBoss arms a single boss spawn. With spawnOnly nothing spawns and the object only moves, at
 * lower speed.
 */
using UnityEngine;

public class DinamikSpawn : MonoBehaviour {
	
	private Transform myTransform;
	
	public float spawncd;
	public float spawncdf;
	public float spawncde;
	
	// shurk
	public GameObject[] SpawnEnemyPref;
	private GameObject[] enemyNum;
	private int bossA;

	// fish
	public GameObject[] SpawnFishPref;
	private GameObject[] fishNum;

	private int d;
	float moveSpeed = 100f;
	int controller = 1;

	// range
	public GameObject[] SpawnRangePref;
	private GameObject[] rangeNum;
	
	public GameObject SpawnBossPref;
	public int enemyNumState;
	public int shurkNumState;
	public int fishNumState;
	public float enemyTimeState;
	public float shurkTimeState;
	public float fishTimeState;
	
	public bool spawnOnly;
	
	private int levelint;
	float spawnUpPos;
	
	// Use this for initialization
	void Awake () {
		// Levels 4 and 5 turn back at 8 and levels above 5 at 14; lower levels leave spawnUpPos at
		// 0.
		levelint = PlayerPrefs.GetInt ("Player Level");

		if (levelint == 4){ spawnUpPos = 8f; }
		if (levelint == 5){ spawnUpPos = 8f; }
		if (levelint > 5){ spawnUpPos = 14f; }

		
		// A value of -1 starts the object moving down.
		d=-1;
		
		myTransform = transform;
	}

	void Start(){
		if (spawnOnly) moveSpeed = 10f;
		
		// The countdowns start from the current time values, so the first spawn waits a full
		// period.
		spawncd = shurkTimeState;
		spawncde = enemyTimeState;
		spawncdf = fishTimeState;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!spawnOnly){
		
			if(spawncd > 0) spawncd -= Time.deltaTime;
			// Clamping to exactly 0 is what lets the equality checks below fire once a timer runs
			// out.
			if (spawncd < 0) spawncd = 0;

		    if(spawncdf > 0) spawncdf -= Time.deltaTime;
			if (spawncdf < 0) spawncdf = 0;

			if(spawncde > 0) spawncde -= Time.deltaTime;
			if (spawncde < 0) spawncde = 0;
			
			if (spawncde == 0){
				GameObject[] enemyNum = GameObject.FindGameObjectsWithTag("RangeEnemy");
				
				// Counts every active object in the scene with that tag, and spawns at most one
				// per period.
				if (enemyNum.Length < enemyNumState ){
					int e = (int) Random.Range(0f, SpawnRangePref.Length);
					Instantiate(SpawnRangePref[e],myTransform.position ,myTransform.rotation);
				}
				
				spawncde = enemyTimeState;
			}

			if (spawncd == 0){
				GameObject[] enemyNum = GameObject.FindGameObjectsWithTag("Enemy");
				
				if (enemyNum.Length < shurkNumState ){
					int e = (int) Random.Range(0f, SpawnEnemyPref.Length);
					Instantiate(SpawnEnemyPref[e],myTransform.position ,myTransform.rotation);
				}

				spawncd = shurkTimeState;
			}

			if(spawncdf == 0){
				GameObject[] fishNum = GameObject.FindGameObjectsWithTag("Fish");

				if(fishNum.Length < fishNumState){
					int e = (int) Random.Range(0f, SpawnFishPref.Length);
					Instantiate(SpawnFishPref[e], myTransform.position, myTransform.rotation);
				}

				spawncdf = fishTimeState;
			}


			// controller drops to 0 after the first boss, so later SpawnBoss calls never spawn
			// another.
			if(bossA == 1 && controller == 1){
				Instantiate(SpawnBossPref,myTransform.position ,myTransform.rotation);
				bossA = 0;
				controller = 0;
			}
		
		}
		// Turns down at spawnUpPos and up at -7 in local y.
		if(myTransform.localPosition.y >= spawnUpPos){
			d=-1;
		}
		if(myTransform.localPosition.y <= -7f){
			d=1;
		}
		
		// Set every frame: 100 units per second along local up, or 10 with spawnOnly.
		rigidbody.velocity = myTransform.up*d*moveSpeed;
		
	}
	
	/// <summary>
	/// Only the restart value changes; a countdown already running keeps its remaining time.
	/// </summary>
	public void SpawnTimeEnemy(float ste){
		enemyTimeState = ste;
	}
	
	public void SpawnTimeShurk(float sts){
		shurkTimeState = sts;
	}

	public void SpawnTimeFish(float stf){
		fishTimeState = stf;
	}
	
	public void SpawnNumEnemy(int sne){
		enemyNumState = sne;
	}
	
	public void SpawnNumShurk(int sns){
		shurkNumState = sns;
	}

	public void SpawnNumFish(int snf){
		fishNumState = snf;
	}
	

	public void SpawnBoss(){
		
		bossA = 1;
		
	}
		
}
