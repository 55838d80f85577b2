// Stand-in for the Unity engine (not Unity's code): box colliders, rigidbodies, raycasts, the camera
// and the navigation agent, kept plain: no rotation of boxes, no bounce, no friction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An axis-aligned box of <c>size</c>, centred on its transform.</summary>
	public class Collider : Behaviour
	{
		/// <summary>
		/// Unity's Collider base class has no size; in this stub every collider,
		/// CharacterController included, is an axis-aligned box of this size.
		/// </summary>
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 Min (Vector3 centre) { return centre - size / 2; }
		internal Vector3 Max (Vector3 centre) { return centre + size / 2; }

		internal bool Contains (Vector3 p)
		{
			Vector3 min = Min (transform.position), max = Max (transform.position);
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}
	}

	public class CharacterController : Collider { }

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		[NonSerialized] internal Vector3? movePosition;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>A force applied over one fixed step of 1/50 s.</summary>
		public void AddForce (Vector3 force) { velocity = velocity + force * (0.02f / mass); }

		public void MovePosition (Vector3 position) { movePosition = position; }

		public void Sleep () { velocity = Vector3.zero; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;

		/// <summary>
		/// Always the collider's own transform in this stub; Unity gives the transform of the
		/// attached rigidbody when there is one.
		/// </summary>
		public Transform transform { get { return collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit); }

		/// <summary>The nearest enabled collider on the ray, skipping those that hold its origin.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Engine.ActiveColliders ()) {
				if (c.Contains (origin))
					continue;
				Vector3 min = c.Min (c.transform.position), max = c.Max (c.transform.position);
				float near = 0, far = float.MaxValue;
				int axis = -1;
				bool missed = false;
				for (int i = 0; i < 3 && !missed; i++) {
					float o = Get (origin, i), dir = Get (d, i), lo = Get (min, i), hi = Get (max, i);
					if (Math.Abs (dir) < 1e-9f) {
						missed = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					if (t1 > t2) {
						float swap = t1;
						t1 = t2;
						t2 = swap;
					}
					if (t1 > near) {
						near = t1;
						axis = i;
					}
					far = Math.Min (far, t2);
					missed = near > far;
				}
				if (missed || near >= best)
					continue;
				best = near;
				Vector3 normal = Vector3.zero;
				if (axis == 0) normal.x = -Math.Sign (d.x);
				if (axis == 1) normal.y = -Math.Sign (d.y);
				if (axis == 2) normal.z = -Math.Sign (d.z);
				hit = new RaycastHit { collider = c, point = origin + d * near, normal = normal, distance = near };
			}
			return hit.collider != null;
		}

		internal static float Get (Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		static bool Overlap (Collider a, Collider b, float slack)
		{
			Vector3 aMin = a.Min (a.transform.position), aMax = a.Max (a.transform.position);
			Vector3 bMin = b.Min (b.transform.position), bMax = b.Max (b.transform.position);
			for (int i = 0; i < 3; i++)
				if (Get (aMin, i) > Get (bMax, i) + slack || Get (bMin, i) > Get (aMax, i) + slack)
					return false;
			return true;
		}

		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		internal static void Reset () { touching.Clear (); }

		/// <summary>One step: agents and bodies move, then pairs that start to touch get their messages.</summary>
		internal static void Step ()
		{
			float dt = Time.deltaTime;
			List<Collider> colliders = Engine.ActiveColliders ();
			foreach (NavMeshAgent agent in Engine.Active<NavMeshAgent> ())
				if (agent.enabled && agent.hasDestination)
					agent.transform.position = Vector3.MoveTowards (agent.transform.position, agent.destination, agent.speed * dt);
			foreach (Rigidbody body in Engine.Active<Rigidbody> ()) {
				if (body.constraints == RigidbodyConstraints.FreezeAll) {
					body.velocity = Vector3.zero;
					body.movePosition = null;
					continue;
				}
				if (body.movePosition.HasValue)
					body.position = body.movePosition.Value;
				body.movePosition = null;
				if (body.isKinematic)
					continue;
				if (body.useGravity)
					body.velocity.y -= 9.81f * dt;
				Vector3 next = body.position + body.velocity * dt;
				Collider own = body.GetComponent<Collider> ();
				if (own != null && body.velocity.y <= 0)
					foreach (Collider floor in colliders) {
						if (floor.isTrigger || floor.gameObject == body.gameObject || floor.GetComponent<Rigidbody> () != null)
							continue;
						Vector3 fMin = floor.Min (floor.transform.position), fMax = floor.Max (floor.transform.position);
						Vector3 bMin = own.Min (next), bMax = own.Max (next);
						bool across = bMax.x > fMin.x && bMin.x < fMax.x && bMax.z > fMin.z && bMin.z < fMax.z;
						if (across && bMin.y < fMax.y && own.Min (body.position).y >= fMax.y - 1e-3f) {
							next.y = fMax.y + own.size.y / 2;
							body.velocity.y = 0;
						}
					}
				body.position = next;
			}
			List<bool> moves = colliders.ConvertAll (Moves);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject || !(moves [i] || moves [j]) || !Overlap (a, b, 1e-3f))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider> (a, b);
					now.Add (pair);
					if (!touching.Contains (pair))
						Enter (a, b);
				}
			touching.Clear ();
			touching.UnionWith (now);
		}

		static bool Moves (Collider c) { return c is CharacterController || c.GetComponent<Rigidbody> () != null; }

		static void Enter (Collider a, Collider b)
		{
			if (a.isTrigger || b.isTrigger) {
				Engine.SendMessage (a.gameObject, "OnTriggerEnter", b);
				Engine.SendMessage (b.gameObject, "OnTriggerEnter", a);
				return;
			}
			Vector3 aMin = a.Min (a.transform.position), aMax = a.Max (a.transform.position);
			Vector3 bMin = b.Min (b.transform.position), bMax = b.Max (b.transform.position);
			Vector3 point = new Vector3 (
				(Math.Max (aMin.x, bMin.x) + Math.Min (aMax.x, bMax.x)) / 2,
				(Math.Max (aMin.y, bMin.y) + Math.Min (aMax.y, bMax.y)) / 2,
				(Math.Max (aMin.z, bMin.z) + Math.Min (aMax.z, bMax.z)) / 2);
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			Engine.SendMessage (a.gameObject, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
			Engine.SendMessage (b.gameObject, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
		}
	}

	/// <summary>
	/// ViewportPointToRay below ignores its point and always casts along forward, unlike Unity,
	/// which casts through the given viewport point.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}

		/// <summary>From the camera along its forward; the scripts only ask for the centre.</summary>
		public Ray ViewportPointToRay (Vector3 position) { return new Ray (transform.position, transform.forward); }
	}

	/// <summary>Moves its object straight toward the destination at its speed while enabled.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		[NonSerialized] internal bool hasDestination;
		Vector3 destinationValue;

		public Vector3 destination {
			get { return destinationValue; }
			set { destinationValue = value; hasDestination = true; }
		}
	}
}
