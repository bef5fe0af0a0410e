// Stand-in for UnityEngine.Collider: a shape in the world that physics queries test against.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;

		// The world-space box around the shape.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
}
