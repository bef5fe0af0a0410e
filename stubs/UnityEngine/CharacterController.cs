// Stand-in for UnityEngine.CharacterController: Move slides the transform along the solid colliders in its way,
// lands on the ground below, and reports what it touched through OnControllerColliderHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float height = 2f;
		public float radius = 0.5f;
		public float skinWidth = 0.08f;

		public CollisionFlags collisionFlags { get; private set; }
		public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
				float h = Math.Max(height * Math.Abs(s.y), 2f * r);
				return new Bounds(transform.TransformPoint(center), new Vector3(2f * r, h, 2f * r));
			}
		}

		// Moves along x, then z, each stopped at the face of a solid collider it runs into (one that reaches above
		// the feet by more than skinWidth); then falls onto the highest solid collider under the footprint whose top
		// lies between the feet (less skinWidth) and the end of the fall. Each collider touched is reported to the
		// object's scripts through OnControllerColliderHit, at the point of the collider nearest the controller's centre.
		public CollisionFlags Move(Vector3 motion)
		{
			var solid = new List<Collider>();
			foreach (Collider c in FindObjectsOfType<Collider>())
				if (c != this && c.enabled && !c.isTrigger && !Physics.GetIgnoreLayerCollision(gameObject.layer, c.gameObject.layer)) solid.Add(c);
			var hits = new List<Collider>();
			CollisionFlags flags = Slide(0, motion.x, solid, hits) | Slide(2, motion.z, solid, hits);
			if (motion.y < 0f)
			{
				Bounds me = bounds;
				float feet = me.min.y, ground = feet + motion.y;
				Collider below = null;
				foreach (Collider c in solid)
				{
					Bounds b = c.bounds;
					if (b.max.y > feet + skinWidth || b.max.y < ground || !Across(me, b)) continue;
					ground = b.max.y;
					below = c;
				}
				if (below != null)
				{
					motion.y = ground - feet;
					flags |= CollisionFlags.Below;
					hits.Add(below);
				}
			}
			transform.position += new Vector3(0f, motion.y, 0f);
			collisionFlags = flags;
			Vector3 middle = bounds.center;
			foreach (Collider c in hits)
			{
				if (destroyed) break;
				var hit = new ControllerColliderHit { controller = this, collider = c, point = c.bounds.ClosestPoint(middle) };
				Physics.Send(gameObject, "OnControllerColliderHit", hit);
			}
			return flags;
		}

		// Whether two boxes overlap across the ground plane (x and z).
		static bool Across(Bounds a, Bounds b)
		{
			return b.min.x < a.max.x && b.max.x > a.min.x && b.min.z < a.max.z && b.max.z > a.min.z;
		}

		// Moves by step along one horizontal axis (0 x, 2 z); a solid collider that the moved body then overlaps
		// takes the move back to its face, at most by the step.
		CollisionFlags Slide(int axis, float step, List<Collider> solid, List<Collider> hits)
		{
			if (step == 0f) return CollisionFlags.None;
			Vector3 move = Vector3.zero;
			move[axis] = step;
			transform.position += move;
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider c in solid)
			{
				Bounds me = bounds, b = c.bounds;
				if (b.max.y <= me.min.y + skinWidth || b.min.y >= me.max.y || !Across(me, b)) continue;
				float back = Math.Min(Math.Abs(step), step > 0f ? me.max[axis] - b.min[axis] : b.max[axis] - me.min[axis]);
				move = Vector3.zero;
				move[axis] = step > 0f ? -back : back;
				transform.position += move;
				flags = CollisionFlags.Sides;
				hits.Add(c);
			}
			return flags;
		}
	}
}
