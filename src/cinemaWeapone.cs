using UnityEngine;

/// <summary>
/// The cut-scene's weapon mount: AttackRocketCinema comes from cinemaWeaponeControll by message
/// and spawns a torpedo at this transform's pose.
/// </summary>
public class cinemaWeapone : MonoBehaviour {
    
        public Rigidbody torpedo;
	
	private void AttackRocketCinema(){
			Rigidbody instantiatedProjectile = (Rigidbody)Instantiate (torpedo, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection( new Vector3(0, 0, 50));
	}
}
