using UnityEngine;

/// <summary>
/// The player's weapon mount: AttackGun and AttackRocket come from Astrofish by message and spawn
/// at this transform's pose.
/// </summary>
public class PlayerAttack : MonoBehaviour {
    
        public Rigidbody projectile;
        public Rigidbody torpedo;
	
	private void AttackGun(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (projectile, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 100));
	}
	private void AttackRocket(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (torpedo, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 50));
	}
}
