// Stand-in for SeekSteer, a public steering script the scenes use: it moves its object toward its
// waypoints in turn at a speed, and AddSpeed raises that speed.
using UnityEngine;

public class SeekSteer : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
	public float speed;
	int current;

	public void AddSpeed(float amount) { speed += amount; }

	void Update()
	{
		if (current >= waypoints.Length) return;
		Vector3 toTarget = waypoints[current].position - transform.position;
		float step = speed * Time.deltaTime;
		if (toTarget.magnitude <= step) { transform.position = waypoints[current].position; current++; }
		else transform.position += toTarget.normalized * step;
	}
}
