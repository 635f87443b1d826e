/*
 * Moves a rigidbody along waypoints by setting its velocity toward the current one each physics
 * step, advancing within waypointRadius and wrapping or stopping at the end. Ordinary movers start
 * at once and self-destruct after timeOut unless notDie is set. A boss mover waits until the main
 * camera comes within range, then scales its speed by its distances to the player and to its
 * waypoint.
 */
using UnityEngine;

public class waypoint : MonoBehaviour {

	public Transform[] waypoints;
	public float moveSpeed = 0.5f;
	private float rotationSpeed = 5.0f;
	private float damping = 5.0f;

	//Kill
	public float timeOut = 8.0f;
	public bool notDie;
	private int targetwaypoint;
	public float waypointRadius = 1.5f;
	private float realSpeed;
	private Transform myTransform;
	Vector3 currentHeading;
    Vector3 targetHeading;
	public bool loop;
	public bool boss;
	private Transform mainCamera;
	private Transform Mplayer;
	private bool goboss;
	public float range;

	private float correctSpeed;
	public float VisibleCorrectSpeed;
	private float rangeToCamera;
	private float rangeToPlayer;


	void Awake()
	{
		
		myTransform=transform;
		
		if (boss!=true)
			{
		goboss = true;
			}
		
		if (boss==true) 
			{
			mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
			Mplayer = GameObject.FindGameObjectWithTag("Player").transform;	
			goboss = false;	
			}
	}
	
	void Start()
	{
		targetwaypoint=0;
		if(waypoints.Length <= 0)
		{
			Debug.Log("No waypoints on " + name );
			enabled = false;
		}
		
		if (notDie != true){
			Invoke("Kill", timeOut);
		}
		currentHeading = myTransform.forward;
	}

		void FixedUpdate()
	{
		if (boss == true)
		{
			// Pitch and yaw are zeroed each step, so a boss keeps only its roll.
			myTransform.eulerAngles = new Vector3 (0f,0f, myTransform.eulerAngles.z);
			float dist = Vector3.Distance(mainCamera.position, myTransform.position);
			
			
			if (dist <= range )
			{
				goboss = true;		
			}
			
		}
		
		if (goboss == true){
			
			
			if (boss != true){
			//go to waypoint
			myTransform.rotation=Quaternion.Slerp(myTransform.rotation,
			                                      Quaternion.LookRotation(waypoints[targetwaypoint].position-myTransform.position),
			                                      rotationSpeed*Time.deltaTime);
			}
			
			
			//rotate to new waypoint
			
			
			targetHeading = waypoints[targetwaypoint].position-myTransform.position;
			// Heading is not normalized, so velocity grows with distance; with the default 0.02 s
			// fixed step, the blend factor is 5 × 0.02 = 0.1 per step.
			currentHeading =  Vector3.Lerp(currentHeading,targetHeading,
			                               damping*Time.deltaTime);
			
			if (boss == true)
			{
			
			// Despite its name, this is the distance to the current waypoint.
			rangeToCamera = Vector3.Distance(waypoints[targetwaypoint].position, myTransform.position);
			rangeToPlayer = Vector3.Distance(Mplayer.position, myTransform.position);
				
			if (rangeToPlayer<45){
				correctSpeed = VisibleCorrectSpeed*50;
			}
			
			if (rangeToCamera<58){
				correctSpeed = VisibleCorrectSpeed;
			}
			
			
			if (rangeToCamera>58){
				correctSpeed = -VisibleCorrectSpeed;
			}
			
			// Later checks override earlier ones: with the player 50 away and the waypoint 40
			// away, +VisibleCorrectSpeed is set first, then -50 times it.
			if (rangeToPlayer>47){
				correctSpeed = -(VisibleCorrectSpeed*50);
			}
		
			
			if (rangeToCamera == 58 ){
				correctSpeed = 0;	
				}
			// A waypoint 20 units away gives 0.5; non-boss movers use 1 with correctSpeed left at
			// 0.
			realSpeed = 10/rangeToCamera;
			}
			else{
				realSpeed = 1;
			}
			
			
			rigidbody.velocity = currentHeading * (moveSpeed + correctSpeed)*realSpeed;
			
				if (Vector3.Distance(myTransform.position , waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
					// Past the last waypoint the index wraps to 0, and without loop the component
					// disables itself and stops setting velocity.
					if(targetwaypoint >= waypoints.Length)
					{
						targetwaypoint=0;
						if (loop != true){
						enabled = false;
						}
						
					} 
				}
		}
	}
	
	private void Kill()
	{
		ParticleEmitter emitter = GetComponent<ParticleEmitter>();
		if( emitter ){
			emitter.emit = false;
		}
		Destroy(gameObject);
	}
	
	public void OnDrawGizmos()
	{
		
		
		Gizmos.color = Color.red;
		if(waypoints == null)
		{
			return;
		}
		
		for (int i = 0; i < waypoints.Length; i++)
		{
			Vector3 pos = waypoints[i].position;
			if( i > 0 )
			{
				Vector3 prev = waypoints[i-1].position;
				Gizmos.DrawLine(prev, pos);
				
			}
		}
	}
	
}
