// Stand-in for Unity's 3D physics, plainly: colliders are world-space boxes (spheres and capsules by their bounds);
// each fixed step moves rigidbodies by their velocity (slowed by their drag) and sends trigger and collision messages for pairs that begin,
// stay or end overlapping, where one side has a Rigidbody. Raycast tests rays against those boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Vector3 center { get; set; }
		public Rigidbody attachedRigidbody { get { return go.GetComponentInParent<Rigidbody> (); } }

		internal virtual Vector3 LocalHalfSize { get { return new Vector3 (0.5f, 0.5f, 0.5f); } }

		internal void Bounds (out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.TransformPoint (center);
			Vector3 h = LocalHalfSize;
			h = new Vector3 (Math.Abs (h.x * s.x), Math.Abs (h.y * s.y), Math.Abs (h.z * s.z));
			min = c - h; max = c + h;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 LocalHalfSize { get { return size * 0.5f; } }
	}

	public sealed class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal override Vector3 LocalHalfSize { get { return new Vector3 (radius, radius, radius); } }
	}

	public sealed class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override Vector3 LocalHalfSize {
			get {
				float h = Math.Max (radius, height / 2f);
				return new Vector3 (direction == 0 ? h : radius, direction == 1 ? h : radius, direction == 2 ? h : radius);
			}
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public void AddForce (Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity = velocity + force / mass;
			else if (mode == ForceMode.VelocityChange) velocity = velocity + force;
			else velocity = velocity + force * (mode == ForceMode.Force ? Time.fixedDeltaTime / mass : Time.fixedDeltaTime);
		}
	}

	public class Collision
	{
		internal Collider other;
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
	}

	public class Physics
	{
		public static Vector3 gravity = new Vector3 (0f, -9.81f, 0f);
		internal static HashSet<Tuple<Collider, Collider>> pairs = new HashSet<Tuple<Collider, Collider>> ();

		static bool Live (Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds (out amin, out amax);
			b.Bounds (out bmin, out bmax);
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		internal static void Step (float dt)
		{
			List<Collider> all = new List<Collider> ();
			foreach (GameObject go in Host.AllObjects ())
				if (go.activeInHierarchy) {
					Rigidbody rb = go.GetComponent<Rigidbody> ();
					if (rb != null && !rb.isKinematic) {
						if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
						if (rb.drag > 0f) rb.velocity = rb.velocity * Math.Max (0f, 1f - rb.drag * dt);
						go.transform.position = go.transform.position + rb.velocity * dt;
					}
					foreach (Collider c in go.GetComponents<Collider> ()) if (c.enabled) all.Add (c);
				}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			List<Collider> moving = all.Where (c => c.attachedRigidbody != null).ToList ();
			foreach (Collider a in moving)
				foreach (Collider b in all) {
					if (a == b || a.transform.root == b.transform.root && a.attachedRigidbody == b.attachedRigidbody) continue;
					if (b.attachedRigidbody != null && a.GetHashCode () > b.GetHashCode ()) continue;
					if (!Overlap (a, b)) continue;
					now.Add (Tuple.Create (a, b));
				}
			foreach (var p in now) {
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
				bool began = !pairs.Contains (p);
				if (trigger) {
					Send (p.Item1, began ? "OnTriggerEnter" : "OnTriggerStay", p.Item2);
					Send (p.Item2, began ? "OnTriggerEnter" : "OnTriggerStay", p.Item1);
				} else if (began) {
					Send (p.Item1, "OnCollisionEnter", new Collision { other = p.Item2 });
					Send (p.Item2, "OnCollisionEnter", new Collision { other = p.Item1 });
				}
			}
			foreach (var p in pairs)
				if (!now.Contains (p) && (p.Item1.isTrigger || p.Item2.isTrigger) && Live (p.Item1) && Live (p.Item2)) {
					Send (p.Item1, "OnTriggerExit", p.Item2);
					Send (p.Item2, "OnTriggerExit", p.Item1);
				}
			pairs = now;
		}

		/// <summary>
		/// Reaches only active, enabled scripts on the collider's own GameObject; Unity also
		/// delivers these messages to disabled scripts and to the GameObject of the attached
		/// Rigidbody.
		/// </summary>
		static void Send (Collider to, string message, object arg)
		{
			if (!Live (to)) return;
			foreach (Component c in to.gameObject.components.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.isActiveAndEnabled && mb.awoken) Host.Call (mb, message, new object[] { arg });
			}
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			float best = float.MaxValue;
			foreach (GameObject go in Host.AllObjects ()) {
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider c in go.GetComponents<Collider> ()) {
					if (!c.enabled) continue;
					float d;
					if (Hit (ray, c, out d) && d <= maxDistance && d < best) {
						best = d;
						hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
					}
				}
			}
			return best < float.MaxValue;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, maxDistance, layerMask);
		}

		static bool Hit (Ray r, Collider c, out float dist)
		{
			Vector3 min, max;
			c.Bounds (out min, out max);
			float t0 = 0f, t1 = float.MaxValue;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			dist = 0f;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d [i]) < 1e-8f) {
					if (o [i] < lo [i] || o [i] > hi [i]) return false;
					continue;
				}
				float a = (lo [i] - o [i]) / d [i], b = (hi [i] - o [i]) / d [i];
				if (a > b) { float t = a; a = b; b = t; }
				t0 = Math.Max (t0, a); t1 = Math.Min (t1, b);
				if (t0 > t1) return false;
			}
			// A ray whose origin is inside a box hits it at distance 0; Unity's Raycast does not
			// detect colliders that contain the ray's origin.
			dist = t0;
			return true;
		}
	}
}
