// Stand-in for UnityEngine.RaycastHit: what a physics query hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
