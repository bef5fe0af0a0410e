// Stand-in for UnityEngine.BoxCollider: a box given in the object's local space.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				var b = new Bounds(t.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(t.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
				return b;
			}
		}
	}
}
