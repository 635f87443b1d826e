// Stand-in for Unity's physics, plain: rigidbodies move by their velocity with gravity and drag;
// every collider is a sphere of its radius, and starting or ending overlaps send the trigger and
// collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float drag;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; }
				return null;
			}
		}
	}

	public class CapsuleCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Host.LiveOf<Rigidbody>())
			{
				if (r.useGravity) r.velocity += new Vector3(0, -9.81f, 0) * dt;
				r.velocity *= System.Math.Max(0, 1 - r.drag * dt);
				// Only position is integrated, so overlapping bodies are never pushed apart or
				// bounced, unlike Unity's solver.
				r.transform.position += r.velocity * dt;
			}
			List<Collider> all = Host.LiveOf<Collider>().Where(c => c.enabled).ToList();
			touching.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2));
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!a.attachedRigidbody && !b.attachedRigidbody) continue;
					bool now = Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
					bool was = touching.Contains((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (now && !was)
					{
						touching.Add((a, b));
						if (trigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
						else { Tell(a, "OnCollisionEnter", Hit(a, b)); Tell(b, "OnCollisionEnter", Hit(b, a)); }
					}
					else if (!now && was)
					{
						touching.Remove((a, b));
						// Ending a solid contact sends no OnCollisionExit, and no Stay messages
						// are sent at all, whereas Unity sends both.
						if (trigger) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
					}
				}
		}

		static Collision Hit(Collider self, Collider other)
		{
			Vector3 n = (self.transform.position - other.transform.position).normalized;
			return new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = other.transform.position + n * other.radius, normal = n } } };
		}

		static void Tell(Collider c, string message, object arg)
		{
			foreach (MonoBehaviour m in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (c.gameObject.activeInHierarchy) Host.Send(m, message, arg);
		}
	}
}
