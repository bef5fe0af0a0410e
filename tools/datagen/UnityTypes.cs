// The few Unity types that the level record classes name, so that the generator builds without the engine.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public class PropertyAttribute : System.Attribute { }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspectorAttribute : System.Attribute { }
}
