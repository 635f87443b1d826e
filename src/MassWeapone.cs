/*
 * Spawns a copy of the projectile or torpedo prefab at this object's position and rotation and
 * fires it along its local forward axis.
 */
using UnityEngine;

public class MassWeapone : MonoBehaviour {
    
        public Rigidbody projectile;
        public Rigidbody torpedo;
	
	private void AttackMassGun(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (projectile, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 100));
	}
	private void AttackMassRocket(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (torpedo, transform.position, transform.rotation);
			// Torpedoes travel at 50, half the projectile's speed of 100.
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 50));
	}
}
