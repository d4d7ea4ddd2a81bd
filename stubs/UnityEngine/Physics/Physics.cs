// Stand-in for UnityEngine.Physics: raycasts against the live colliders' shapes, and once per frame (Step) plain
// rigidbody motion plus OnTriggerEnter / OnCollisionEnter for pairs whose bounds start to overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static bool queriesHitTriggers = true;

		static readonly List<Collider> s_Colliders = new List<Collider>();
		static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();
		static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

		internal static void Register(Collider c) { s_Colliders.Add(c); }
		internal static void Register(Rigidbody rb) { s_Bodies.Add(rb); }

		// Drops destroyed components and returns those on active objects.
		static List<T> Live<T>(List<T> all) where T : Component
		{
			all.RemoveAll(c => c == null);
			List<T> live = new List<T>(all.Count);
			foreach (T c in all)
				if (c.gameObject.activeInHierarchy) live.Add(c);
			return live;
		}

		static List<Collider> LiveColliders()
		{
			List<Collider> live = Live(s_Colliders);
			live.RemoveAll(c => !c.enabled);
			return live;
		}

		// ---- raycasts ----

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = Cast(ray, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray, maxDistance, layerMask).ToArray();
		}

		// Every hit along the ray within maxDistance, nearest first.
		static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (ray.direction == Vector3.zero) return hits;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.isTrigger && !queriesHitTriggers) continue;
				float d;
				Vector3 n;
				if (!c.IntersectRay(ray, out d, out n) || d > maxDistance) continue;
				RaycastHit h = new RaycastHit();
				h.m_Collider = c;
				h.m_Distance = d;
				h.m_Point = ray.GetPoint(d);
				h.m_Normal = n;
				hits.Add(h);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		// ---- the fixed step ----

		// Called by the engine loop once per frame after FixedUpdate; bodies move by the frame's scaled time.
		public static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody rb in Live(s_Bodies))
				rb.Step(dt);

			List<Collider> live = LiveColliders();
			int n = live.Count;
			Bounds[] bounds = new Bounds[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				bounds[i] = live[i].bounds;
				bodies[i] = live[i].attachedRigidbody;
			}

			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider, bool)> started = new List<(Collider, Collider, bool)>();
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					Rigidbody ra = bodies[i], rb = bodies[j];
					if (ra == null && rb == null) continue;
					if (ra == rb) continue;
					Collider a = live[i], b = live[j];
					if (a.gameObject == b.gameObject) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))) continue;
					// Pairs are matched by overlap of their world bounding boxes rather than their
					// shapes, and nothing pushes them apart; Unity tests the real shapes and
					// resolves the contact.
					if (!bounds[i].Intersects(bounds[j])) continue;
					touching.Add((a, b));
					if (!s_Touching.Contains((a, b)) && !s_Touching.Contains((b, a)))
						started.Add((a, b, trigger));
				}
			}
			s_Touching = touching;

			// Only enter messages go out here; Unity also sends OnTriggerStay, OnTriggerExit,
			// OnCollisionStay and OnCollisionExit.
			foreach ((Collider a, Collider b, bool trigger) in started)
			{
				if (trigger)
				{
					Tell(a, "OnTriggerEnter", b);
					Tell(b, "OnTriggerEnter", a);
				}
				else
				{
					Tell(a, "OnCollisionEnter", Hit(b, a));
					Tell(b, "OnCollisionEnter", Hit(a, b));
				}
			}
		}

		static Collision Hit(Collider other, Collider self)
		{
			Collision c = new Collision();
			c.m_Collider = other;
			Rigidbody ro = other.attachedRigidbody, rs = self.attachedRigidbody;
			c.m_RelativeVelocity = (ro != null ? ro.velocity : Vector3.zero) - (rs != null ? rs.velocity : Vector3.zero);
			return c;
		}

		// The message goes to the collider's object and, like Unity, to its rigidbody's object when that is another one.
		static void Tell(Collider c, string message, object arg)
		{
			if (c == null) return;
			GameObject go = c.gameObject;
			Rigidbody rb = c.attachedRigidbody;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != go && rb.gameObject != null)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
