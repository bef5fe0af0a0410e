// Stand-in for UnityEngine.Physics: casts tested against the world boxes of the enabled colliders, and the trigger
// contacts of each physics step.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static readonly int[] ignored = new int[32];
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		// The physics step after FixedUpdate: a trigger collider that comes to overlap a character controller (the
		// only body here that physics moves) sends OnTriggerEnter to the scripts of both objects, once per contact.
		internal static void Simulate()
		{
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			Collider[] all = Object.FindObjectsOfType<Collider>();
			foreach (Collider body in all)
			{
				if (!(body is CharacterController) || !body.enabled) continue;
				foreach (Collider c in all)
				{
					if (!c.isTrigger || !c.enabled || body.destroyed || !body.bounds.Intersects(c.bounds)
						|| GetIgnoreLayerCollision(body.gameObject.layer, c.gameObject.layer)) continue;
					var pair = new KeyValuePair<Collider, Collider>(body, c);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					Send(c.gameObject, "OnTriggerEnter", body);
					Send(body.gameObject, "OnTriggerEnter", c);
				}
			}
			touching = now;
		}

		// A physics message goes to every script of the object, enabled or not, as in Unity.
		internal static void Send(GameObject target, string message, object arg)
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
				if (!b.destroyed) b.Send(message, arg);
		}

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
