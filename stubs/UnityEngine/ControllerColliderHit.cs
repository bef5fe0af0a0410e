// Stand-in for UnityEngine.ControllerColliderHit: what a CharacterController ran into.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's class, this stub has no normal, moveDirection, moveLength or rigidbody.
	/// </summary>
	public class ControllerColliderHit
	{
		public CharacterController controller { get; internal set; }
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}
}
