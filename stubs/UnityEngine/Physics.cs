// Stand-in for UnityEngine.Physics: casts tested against the world boxes of the enabled colliders.
namespace UnityEngine
{
	public static class Physics
	{
		static readonly int[] ignored = new int[32];

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31)
			{
				Debug.LogError("Physics.IgnoreLayerCollision: layer numbers must be between 0 and 31");
				return;
			}
			if (ignore) { ignored[layer1] |= 1 << layer2; ignored[layer2] |= 1 << layer1; }
			else { ignored[layer1] &= ~(1 << layer2); ignored[layer2] &= ~(1 << layer1); }
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return (ignored[layer1] & 1 << layer2) != 0; }

		// The capsule is taken as the box around it.
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			var box = new Bounds();
			Vector3 r = Vector3.one * radius;
			box.SetMinMax(Vector3.Min(point1, point2) - r, Vector3.Max(point1, point2) + r);
			return BoxSweep(box, direction, maxDistance, layerMask, out hitInfo);
		}

		// The nearest collider of an active object in the mask that the box meets when moved along
		// direction up to maxDistance; like Unity's casts, colliders it overlaps at the start are skipped.
		static bool BoxSweep(Bounds box, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit)
		{
			hit = new RaycastHit();
			var ray = new Ray(box.center, direction);
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				Bounds b = c.bounds;
				if (b.Intersects(box)) continue;
				Bounds grown = b;
				grown.extents += box.extents;
				float d;
				if (!grown.IntersectRay(ray, out d) || d > maxDistance || found && d >= hit.distance) continue;
				found = true;
				hit.distance = d;
				hit.point = b.ClosestPoint(ray.GetPoint(d));
				hit.collider = c;
			}
			return found;
		}
	}
}
