// Stand-in for the game engine, not the engine: plain physics. Colliders are world-axis-aligned
// boxes (rotation ignored); rays find boxes; overlaps send collision and trigger messages. No
// forces, gravity or dynamics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Moves at once, where the engine moves the body during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in Engine.components)
				if (c is Collider && Engine.Runs(c)) list.Add((Collider)c);
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }

		/// <summary>The nearest box hit; a box that holds the origin is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity)
		{
			hit = default(RaycastHit);
			hit.distance = float.MaxValue;
			foreach (RaycastHit h in RaycastAll(origin, direction, maxDistance))
				if (h.distance < hit.distance) hit = h;
			if (hit.collider != null) return true;
			hit.distance = 0;
			return false;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return hits.ToArray();
			foreach (Collider c in Colliders())
			{
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
				Vector3 cmin = c.min, cmax = c.max;
				float[] lo = { cmin.x, cmin.y, cmin.z }, hi = { cmax.x, cmax.y, cmax.z };
				float near = 0, far = maxDistance;
				int axis = -1;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (o[i] <= lo[i] || o[i] >= hi[i]) inside = false;
					if (Math.Abs(v[i]) < 1e-7f) { miss = o[i] < lo[i] || o[i] > hi[i]; continue; }
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min(far, t2);
					miss = near > far;
				}
				if (miss || inside || axis < 0) continue;
				Vector3 n = Vector3.zero;
				if (axis == 0) n.x = -Math.Sign(v[0]); else if (axis == 1) n.y = -Math.Sign(v[1]); else n.z = -Math.Sign(v[2]);
				hits.Add(new RaycastHit { point = origin + d * near, normal = n, distance = near, collider = c });
			}
			return hits.ToArray();
		}

		static float Overlap(float amin, float amax, float bmin, float bmax) { return Math.Min(amax, bmax) - Math.Max(amin, bmin); }

		/// <summary>New overlaps send OnCollisionEnter (solid boxes, one with a Rigidbody) or OnTriggerEnter; OnTriggerStay goes while they last.</summary>
		internal static void Events(HashSet<(Collider, Collider)> touching)
		{
			// As in the engine, whose physics step comes before the next frame: a collider already
			// given to Destroy takes no part.
			List<Collider> all = Colliders().FindAll(c => !Engine.destroying.Contains(c) && !Engine.destroying.Contains(c.gameObject));
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!Engine.Runs(a) || !Engine.Runs(b) || a.transform.root == b.transform.root) continue;
					// Trigger messages go out here with no Rigidbody on either collider, while the
					// engine needs one. No exit messages are ever sent, unlike the engine's
					// OnTriggerExit and OnCollisionExit.
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && a.rigidbody == null && b.rigidbody == null) continue;
					Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
					float ox = Overlap(amin.x, amax.x, bmin.x, bmax.x), oy = Overlap(amin.y, amax.y, bmin.y, bmax.y), oz = Overlap(amin.z, amax.z, bmin.z, bmax.z);
					if (ox <= 0 || oy <= 0 || oz <= 0) continue;
					now.Add((a, b));
					bool enter = !touching.Contains((a, b));
					if (trigger)
					{
						if (enter) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
						Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a);
					}
					else if (enter)
					{
						Vector3 p = (Max(amin, bmin) + Min(amax, bmax)) / 2;
						Send(a, "OnCollisionEnter", Hit(b, a, ox, oy, oz, p));
						Send(b, "OnCollisionEnter", Hit(a, b, ox, oy, oz, p));
					}
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
		static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }

		/// <summary>The contact normal is the face of other across which they overlap least, pointing out of it.</summary>
		static Collision Hit(Collider other, Collider self, float ox, float oy, float oz, Vector3 p)
		{
			Vector3 d = (self.min + self.max) / 2 - (other.min + other.max) / 2;
			Vector3 n = ox <= oy && ox <= oz ? new Vector3(Math.Sign(d.x), 0, 0) : oz <= oy ? new Vector3(0, 0, Math.Sign(d.z)) : new Vector3(0, Math.Sign(d.y), 0);
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = p, normal = n } } };
		}

		static void Send(Collider c, string message, object arg)
		{
			foreach (Component m in c.gameObject.components.ToArray())
				if (m is MonoBehaviour && m.enabled && Engine.Runs(c)) Engine.Call(m, message, arg);
		}
	}
}
