// Stand-in for UnityEngine.Ray: an origin and a unit direction.
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 dir;
		public Vector3 origin;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}
}
