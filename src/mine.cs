/*
 * On any collision the mine stops its particle emitter if it has one, spawns the explosion prefab
 * at its own pose and destroys itself.
 */
using UnityEngine;

public class mine : MonoBehaviour {
	
	public GameObject explosion;
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision target)
	{
		Kill();
	}
	
	void Kill()
	{
		ParticleEmitter emitter = GetComponent<ParticleEmitter>();
		if(emitter)
		{
			emitter.emit = false;
		}
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
