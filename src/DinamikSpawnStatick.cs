/*
 * Runs three independent spawn cycles and a one-time boss spawn at this object's position. Each
 * frame, Update counts three timers down and clamps them at zero. When a timer reaches zero, it
 * counts live objects with one tag and, if there are fewer than that cycle's cap, instantiates a
 * random prefab from the matching array, then restarts the timer. The public setters change caps
 * and intervals at runtime. While spawnOnly is true, every timer and spawn stops.
 */
using UnityEngine;

public class DinamikSpawnStatick : MonoBehaviour {
	private Transform myTransform;
	public float spawncd;
	public float spawncdf;
	public float spawncde;
	private int bossA;

	public GameObject [] SpawnEnemyPref;
	private GameObject [] enemyNum;
	public GameObject [] SpawnFishPref;
	private GameObject [] fishNum;
	public GameObject [] SpawnRangePref;
	private GameObject [] rangeNum;
	public GameObject SpawnBossPref;

	private int levelint;
	private int controller = 1;

	public int enemyNumState;
	public int shurkNumState;
	public int fishNumState;

	public float enemyTimeState;
	public float shurkTimeState;
	public float fishTimeState;
	
	public bool spawnOnly;

	void Awake() {
		myTransform = this.transform;
	}
	// Use this for initialization
	void Start () {
		// Each cycle's first check comes one full interval after start. Later setter calls change
		// only the value used at the next restart, not a countdown already running.
		spawncd = shurkTimeState;
		spawncde = enemyTimeState;
		spawncdf = fishTimeState;
	}
	
	// Update is called once per frame
	void Update () {
		if(!spawnOnly){
			if(spawncd > 0){
				spawncd -= Time.deltaTime;	
			}
			// Clamping to exactly zero lets the == 0 checks below fire. With an interval of 0,
			// that cycle checks every frame.
			if(spawncd < 0){
				spawncd = 0;	
			}
			if(spawncdf > 0){
				spawncdf -= Time.deltaTime;
			}
			if(spawncdf < 0){
				spawncdf = 0;	
			}
			if(spawncde > 0){
				spawncde -= Time.deltaTime;
			}
			if(spawncde < 0){
				spawncde = 0;
			}
			
			// The enemy settings govern the "RangeEnemy" tag and SpawnRangePref, while the shurk
			// settings govern the "Enemy" tag and SpawnEnemyPref.
			if(spawncde == 0){
				GameObject[] rangeEnemys = GameObject.FindGameObjectsWithTag("RangeEnemy");
				if(rangeEnemys.Length < enemyNumState){
					int index = (int)Random.Range(0f, SpawnRangePref.Length);
					Instantiate(SpawnRangePref[index],myTransform.position, myTransform.rotation); // создание следующего объекта
				}
				spawncde = enemyTimeState;
			}
				
			if(spawncd == 0){
				GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
				if(enemys.Length < shurkNumState){
					int index = (int)Random.Range(0f, SpawnEnemyPref.Length);
					Instantiate(SpawnEnemyPref[index],myTransform.position, myTransform.rotation); // создание следующего объекта
				}
				spawncd = shurkTimeState;
			}
			if(spawncdf == 0){
				GameObject[] fishs = GameObject.FindGameObjectsWithTag("Fish");
				if(fishs.Length < fishNumState){
					int index = (int)Random.Range(0f, SpawnFishPref.Length);
					Instantiate(SpawnFishPref[index],myTransform.position, myTransform.rotation); // создание следующего объекта
				}
				spawncdf = fishTimeState;
			}	
		
			// controller is never set back to 1, so the boss spawns at most once per component. A
			// SpawnBoss request made while spawnOnly is true waits until it turns false.
			if(bossA == 1 && controller == 1){
				Instantiate(SpawnBossPref, myTransform.position, myTransform.rotation); // создание следующего объекта
				bossA = 0;
				controller = 0;
			}
			
		}	
		
	}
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
