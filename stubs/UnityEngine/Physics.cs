// Stand-in for the Unity engine (UnityEngine): colliders (world AABBs, trigger callbacks), Rigidbody (velocity and forces) and the physics step.
// Ground contact only: a body's own solid collider rests on solid colliders that have no body (bodies pass through each other).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// The base collider reports a zero-size box at the transform's position, unlike Unity,
		/// where Collider.bounds is the world-space box around the actual shape.
		/// </summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 position = t.position;
				Vector3 scale = t.lossyScale;
				Quaternion rotation = t.rotation;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x : size.x, (i & 2) == 0 ? -size.y : size.y, (i & 4) == 0 ? -size.z : size.z) * 0.5f;
					Vector3 p = position + rotation * Vector3.Scale(corner, scale);
					min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
					max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		/// <summary>
		/// Defaults to false here, while a Unity Rigidbody starts with useGravity set to true.
		/// </summary>
		public bool useGravity;
		[NonSerialized] internal Vector3 force;
		[NonSerialized] internal Vector3 torque;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void AddRelativeForce(Vector3 force)
		{
			this.force += transform.rotation * force;
		}

		public void AddRelativeTorque(Vector3 torque)
		{
			this.torque += transform.rotation * torque;
		}
	}

	public static class Physics
	{
		const float MaxAngularVelocity = 7f;

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear()
		{
			touching.Clear();
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (Component c in EngineHost.SceneComponents().ToArray())
			{
				if (!EngineHost.Alive(c))
				{
					continue;
				}
				Rigidbody body = c as Rigidbody;
				if (!(body is null))
				{
					Integrate(body, dt);
				}
				Collider collider = c as Collider;
				if (!(collider is null) && collider.enabled)
				{
					colliders.Add(collider);
				}
			}

			Bounds[] bounds = new Bounds[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				bounds[i] = colliders[i].bounds;
			}
			for (int i = 0; i < colliders.Count; i++)
			{
				Rigidbody body = colliders[i].GetComponent<Rigidbody>();
				if (colliders[i].isTrigger || body is null)
				{
					continue;
				}
				for (int j = 0; j < colliders.Count; j++)
				{
					if (!colliders[j].isTrigger && Body(colliders[j]) is null && Contact(body, colliders[i], bounds[j]))
					{
						bounds[i] = colliders[i].bounds;
					}
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> order = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Two trigger or solid colliders that both have no Rigidbody still raise
					// trigger callbacks here, whereas Unity sends trigger messages only when at
					// least one of the pair has a Rigidbody.
					if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.owner, b.owner) && (Body(a) is null || !ReferenceEquals(Body(a), Body(b))) && bounds[i].Intersects(bounds[j]))
					{
						now.Add((a, b));
						order.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in order)
			{
				if (!touching.Contains((a, b)))
				{
					Send(a, "OnTriggerEnter", b);
					Send(b, "OnTriggerEnter", a);
				}
				Send(a, "OnTriggerStay", b);
				Send(b, "OnTriggerStay", a);
			}
			// Pairs that stopped overlapping are simply dropped from the set, and no OnTriggerExit
			// is sent, unlike Unity, which sends it when a trigger contact ends.
			touching = now;
		}

		// the Rigidbody a collider belongs to: on its object or a parent (colliders of one body do not touch each other)
		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; !(t is null); t = t.parentT)
			{
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (!(body is null))
				{
					return body;
				}
			}
			return null;
		}

		// pushes the body out of a solid collider along the shallower overlap and stops its velocity into it; a body landing on top
		// settles on its nearest face (rotation about z to a multiple of 90 degrees) and stops spinning
		static bool Contact(Rigidbody body, Collider own, Bounds ground)
		{
			Bounds b = own.bounds;
			if (!b.Intersects(ground))
			{
				return false;
			}
			Transform t = body.transform;
			float up = ground.max.y - b.min.y, down = b.max.y - ground.min.y, right = ground.max.x - b.min.x, left = b.max.x - ground.min.x;
			if (Math.Min(up, down) <= Math.Min(right, left))
			{
				if (up <= down)
				{
					t.rotation = Quaternion.Euler(0, 0, Mathf.Round(t.rotation.eulerAngles.z / 90f) * 90f);
					body.angularVelocity = Vector3.zero;
					t.position += new Vector3(0, ground.max.y - own.bounds.min.y, 0);
					body.velocity = new Vector3(body.velocity.x, Math.Max(0, body.velocity.y), body.velocity.z);
				}
				else
				{
					t.position -= new Vector3(0, down, 0);
					body.velocity = new Vector3(body.velocity.x, Math.Min(0, body.velocity.y), body.velocity.z);
				}
			}
			else if (right <= left)
			{
				t.position += new Vector3(right, 0, 0);
				body.velocity = new Vector3(Math.Max(0, body.velocity.x), body.velocity.y, body.velocity.z);
			}
			else
			{
				t.position -= new Vector3(left, 0, 0);
				body.velocity = new Vector3(Math.Min(0, body.velocity.x), body.velocity.y, body.velocity.z);
			}
			return true;
		}

		static void Integrate(Rigidbody body, float dt)
		{
			float mass = body.mass > 0 ? body.mass : 1f;
			body.velocity += body.force / mass * dt;
			if (body.useGravity)
			{
				body.velocity += gravity * dt;
			}
			// Torque is divided by mass, not by an inertia tensor as in Unity, so the shape and
			// size of the body do not affect how fast it spins up.
			body.angularVelocity += body.torque / mass * dt;
			if (body.angularVelocity.magnitude > MaxAngularVelocity)
			{
				body.angularVelocity = body.angularVelocity / body.angularVelocity.magnitude * MaxAngularVelocity;
			}
			body.force = Vector3.zero;
			body.torque = Vector3.zero;
			Transform t = body.transform;
			t.position += body.velocity * dt;
			if (body.angularVelocity.sqrMagnitude > 0)
			{
				t.rotation = Quaternion.Euler(body.angularVelocity * (dt * Mathf.Rad2Deg)) * t.rotation;
			}
		}

		static void Send(Collider to, string callback, Collider other)
		{
			if (to.destroyed || other.destroyed)
			{
				return;
			}
			foreach (Component c in to.owner.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!(b is null) && b.awoken && EngineHost.Alive(b))
				{
					EngineHost.Call(b, callback, other);
				}
			}
		}
	}
}
