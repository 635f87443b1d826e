using UnityEngine;

/// <summary>
/// The ranged enemy's weapon mount: EnemyAttackGun and EnemyAttackRocket come from RangeMeleeAI by
/// message and spawn at this transform's pose.
/// </summary>
public class EnemyWeapone : MonoBehaviour {
    
        public Rigidbody projectile;
        public Rigidbody torpedo;
	
	private void EnemyAttackGun(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (projectile, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 100));
	}
	private void EnemyAttackRocket(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (torpedo, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 50));
	}
}
