/*
 * Changes the physics of bodies crossing this trigger volume. On entry, player, fish and enemy
 * bodies get gravity and zero drag, junk gets light drag, and air bubble clones are destroyed. On
 * exit, gravity is turned off again and drag is raised.
 */
using UnityEngine;

public class underwater : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			other.attachedRigidbody.useGravity = true;
			other.attachedRigidbody.drag = 0;
		}
		if (other.tag == "Fish")
		{
			other.attachedRigidbody.useGravity = true;
			other.attachedRigidbody.drag = 0;
		}
		if (other.tag == "Enemy")
		{
			other.attachedRigidbody.useGravity = true;
			other.attachedRigidbody.drag = 0;
		}
		if (other.tag == "Junk")
		{
			other.attachedRigidbody.drag = 0.1f;
		}
		// Bubbles are matched by instance name, not tag, so only objects named exactly like an
		// instantiated air_bubble prefab are removed.
		if (other.name == "air_bubble(Clone)")
		{
			Destroy(other.gameObject);
		}
	}
	/// <summary>
	/// Exit drag differs per tag: fish get 5, player and enemy get 10, and junk gets 0.5 with
	/// gravity left unchanged.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			other.attachedRigidbody.useGravity = false;
			other.attachedRigidbody.drag = 10;
		}
		if (other.tag == "Fish")
		{
			other.attachedRigidbody.useGravity = false;
			other.attachedRigidbody.drag = 5;
		}
		if (other.tag == "Enemy")
		{
			other.attachedRigidbody.useGravity = false;
			other.attachedRigidbody.drag = 10;
		}
		if (other.tag == "Junk")
		{
			other.attachedRigidbody.drag = 0.5f;
		}
	}
}
