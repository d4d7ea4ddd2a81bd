// Stand-in for UnityEngine.Collider and its shapes (box, sphere, capsule, mesh as a box): plain geometry placed by
// the transform, used by Physics for raycasts and trigger/collision contacts.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool m_Enabled = true;
		public bool isTrigger;

		public Collider() { Physics.Register(this); }

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// World-space axis-aligned bounds.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// Distance along the (normalized) ray to where it enters this shape; false when it misses or starts inside.
		internal virtual bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			return false;
		}

		internal Vector3 WorldPoint(Vector3 local)
		{
			Transform t = transform;
			return t.position + t.rotation * Vector3.Scale(t.lossyScale, local);
		}

		internal static float MaxAbs(float a, float b) { return Math.Max(Math.Abs(a), Math.Abs(b)); }

		// An oriented box given in the transform's local space.
		internal Bounds BoxBounds(Vector3 center, Vector3 size)
		{
			Bounds b = new Bounds(WorldPoint(center), Vector3.zero);
			Vector3 e = size * 0.5f;
			for (int i = 0; i < 8; i++)
				b.Encapsulate(WorldPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
			return b;
		}

		internal bool BoxRay(Vector3 center, Vector3 size, Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Transform t = transform;
			Vector3 s = t.lossyScale;
			if (Math.Abs(s.x) < 1E-09f || Math.Abs(s.y) < 1E-09f || Math.Abs(s.z) < 1E-09f) return false;
			Quaternion inv = Quaternion.Inverse(t.rotation);
			Vector3 o = inv * (ray.origin - t.position);
			Vector3 d = inv * ray.direction;
			o = new Vector3(o.x / s.x, o.y / s.y, o.z / s.z);
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			Vector3 e = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
			Vector3 lo = center - e, hi = center + e;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-12f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0 || tmin <= 0f) return false;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			normal = (t.rotation * new Vector3(n.x / s.x, n.y / s.y, n.z / s.z)).normalized;
			distance = tmin;
			return true;
		}

		internal static bool SphereRay(Vector3 c, float r, Ray ray, out float distance)
		{
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float cc = Vector3.Dot(oc, oc) - r * r;
			distance = 0f;
			if (cc <= 0f) return false;
			float h = b * b - cc;
			if (h < 0f) return false;
			distance = -b - (float)Math.Sqrt(h);
			return distance > 0f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return BoxBounds(center, size); } }
		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal) { return BoxRay(center, size, ray, out distance, out normal); }
	}

	// A mesh collider is treated as the box around its mesh (a unit box when it has none) in the transform's local space.
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Setting convex changes nothing here, because the box is used either way; Unity uses the
		/// mesh's convex hull when it is set and its triangles when it is not.
		/// </summary>
		public bool convex;

		Bounds Box
		{
			get
			{
				Bounds b = sharedMesh != null ? sharedMesh.bounds : new Bounds();
				return b.size == Vector3.zero ? new Bounds(Vector3.zero, Vector3.one) : b;
			}
		}

		public override Bounds bounds { get { Bounds b = Box; return BoxBounds(b.center, b.size); } }
		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal) { Bounds b = Box; return BoxRay(b.center, b.size, ray, out distance, out normal); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		float WorldRadius { get { Vector3 s = transform.lossyScale; return Math.Abs(radius) * MaxAbs(MaxAbs(s.x, s.y), s.z); } }

		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldPoint(center), new Vector3(r, r, r) * 2f); } }

		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 c = WorldPoint(center);
			normal = Vector3.zero;
			if (!SphereRay(c, WorldRadius, ray, out distance)) return false;
			normal = (ray.GetPoint(distance) - c).normalized;
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		// The world segment between the two cap centres, and the world radius.
		void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = transform.lossyScale;
			int i1 = (direction + 1) % 3, i2 = (direction + 2) % 3;
			r = Math.Abs(radius) * MaxAbs(s[i1], s[i2]);
			float half = Math.Max(Math.Abs(height * s[direction]) * 0.5f - r, 0f);
			Vector3 axis = Vector3.zero;
			axis[direction] = 1f;
			Vector3 c = WorldPoint(center);
			Vector3 w = transform.rotation * axis;
			a = c - w * half;
			b = c + w * half;
		}

		public override Bounds bounds
		{
			get
			{
				Vector3 a, b;
				float r;
				Segment(out a, out b, out r);
				Bounds bb = new Bounds(a, new Vector3(r, r, r) * 2f);
				bb.Encapsulate(new Bounds(b, new Vector3(r, r, r) * 2f));
				return bb;
			}
		}

		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 a, b;
			float r;
			Segment(out a, out b, out r);
			distance = 0f;
			normal = Vector3.zero;
			Vector3 ro = ray.origin, rd = ray.direction;
			if ((ro - Closest(a, b, ro)).sqrMagnitude <= r * r) return false;
			float best = float.PositiveInfinity, t;
			Vector3 ba = b - a, oa = ro - a;
			float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, rd), baoa = Vector3.Dot(ba, oa);
			float ca = baba - bard * bard;
			if (ca > 1E-09f)
			{
				float cb = baba * Vector3.Dot(rd, oa) - baoa * bard;
				float cc = baba * Vector3.Dot(oa, oa) - baoa * baoa - r * r * baba;
				float h = cb * cb - ca * cc;
				if (h >= 0f)
				{
					t = (-cb - (float)Math.Sqrt(h)) / ca;
					float y = baoa + t * bard;
					if (t > 0f && y >= 0f && y <= baba) best = t;
				}
			}
			if (SphereRay(a, r, ray, out t) && t < best) best = t;
			if (SphereRay(b, r, ray, out t) && t < best) best = t;
			if (float.IsPositiveInfinity(best)) return false;
			distance = best;
			Vector3 p = ray.GetPoint(best);
			normal = (p - Closest(a, b, p)).normalized;
			return true;
		}

		static Vector3 Closest(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float l = Vector3.Dot(ab, ab);
			if (l < 1E-12f) return a;
			return a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
		}
	}
}
