// Stand-in for UnityEngine.Bounds: an axis-aligned box.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public void SetMinMax(Vector3 min, Vector3 max) { extents = (max - min) * 0.5f; center = min + extents; }
		/// <summary>
		/// Unity's Bounds also has Encapsulate(Bounds) and Expand(float); this stub has only the
		/// Vector3 forms.
		/// </summary>
		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }
		public void Expand(Vector3 amount) { extents += amount * 0.5f; }

		public bool Contains(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}
		public bool Intersects(Bounds b)
		{
			Vector3 lo = min, hi = max, blo = b.min, bhi = b.max;
			return lo.x <= bhi.x && hi.x >= blo.x && lo.y <= bhi.y && hi.y >= blo.y && lo.z <= bhi.z && hi.z >= blo.z;
		}
		public Vector3 ClosestPoint(Vector3 p) { return Vector3.Min(Vector3.Max(p, min), max); }

		// Slab test; a ray starting inside hits at distance 0.
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = 0f, far = float.PositiveInfinity;
			Vector3 lo = min, hi = max;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1E-12f)
				{
					if (o < lo[i] || o > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far) return false;
			}
			distance = near;
			return true;
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", center, extents); }
	}
}
