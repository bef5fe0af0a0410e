// Stand-in for UnityEngine.CharacterController: Move moves the transform and lands on the ground below.
using System;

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

		// Moves by the motion; a fall stops on the highest solid collider under the controller's
		// footprint whose top lies between the feet (less skinWidth) and the end of the fall.
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += new Vector3(motion.x, 0f, motion.z);
			CollisionFlags flags = CollisionFlags.None;
			if (motion.y < 0f)
			{
				Bounds me = bounds;
				float feet = me.min.y, ground = feet + motion.y;
				foreach (Collider c in FindObjectsOfType<Collider>())
				{
					if (c == this || !c.enabled || c.isTrigger || Physics.GetIgnoreLayerCollision(gameObject.layer, c.gameObject.layer)) continue;
					Bounds b = c.bounds;
					if (b.max.y > feet + skinWidth || b.max.y < ground || b.min.x >= me.max.x || b.max.x <= me.min.x || b.min.z >= me.max.z || b.max.z <= me.min.z) continue;
					ground = b.max.y;
					flags = CollisionFlags.Below;
				}
				if (flags == CollisionFlags.Below) motion.y = ground - feet;
			}
			transform.position += new Vector3(0f, motion.y, 0f);
			collisionFlags = flags;
			return flags;
		}
	}
}
