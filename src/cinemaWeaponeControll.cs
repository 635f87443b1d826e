using UnityEngine;

public class cinemaWeaponeControll : MonoBehaviour {
		private float cooldownRocket = 0.3f;
		/// <summary>
		/// Counts down to zero; firing is allowed only when it is exactly zero.
		/// </summary>
		private float attackTimerRocket;

		
		public bool FIRE;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(attackTimerRocket>0)
			attackTimerRocket -= Time.deltaTime;
		// Clamp so an overshoot below zero still reaches the exact-zero test.
		if(attackTimerRocket<0)
			attackTimerRocket = 0;
	
		if(FIRE && attackTimerRocket==0)
		{
				// Reaches every child script with an AttackRocketCinema method, at most once per
				// 0.3 seconds.
				BroadcastMessage("AttackRocketCinema");
				attackTimerRocket = cooldownRocket;
		}
	}
}
