/*
 * When a collider tagged DinamikSpawn enters this trigger, copies this object's inspector-set
 * spawn times and spawn counts into that collider's DinamikSpawn component.
 */
using UnityEngine;

public class triggerSpawnController : MonoBehaviour {
	public float SpawnTimeEnemy;
	public float SpawnTimeShurk;
	public float SpawnTimeFish;
	public int SpawnNumEnemy;
	public int SpawnNumShurk;
	public int SpawnNumFish;
	public bool SpawnBoss;
	void OnTriggerEnter(Collider target){
		if (target.gameObject.tag == "DinamikSpawn") {
			DinamikSpawn dinSp = (DinamikSpawn)target.GetComponent("DinamikSpawn");
			dinSp.SpawnTimeEnemy(SpawnTimeEnemy);
			dinSp.SpawnTimeShurk(SpawnTimeShurk);
			dinSp.SpawnTimeFish(SpawnTimeFish);
			dinSp.SpawnNumEnemy(SpawnNumEnemy);
			dinSp.SpawnNumShurk(SpawnNumShurk);
			dinSp.SpawnNumFish(SpawnNumFish);
			// A boss spawn is requested only when SpawnBoss is ticked, and it happens after the
			// timing and count values are set.
			if (SpawnBoss)
				dinSp.SpawnBoss();
		}
	}	
	
}
