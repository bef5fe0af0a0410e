// Stand-in for UnityEngine.Renderer: holds its enabled flag and material; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared, own;

		public bool enabled { get; set; } = true;

		// A renderer without art gets a blank material, as a renderer in Unity always has one.
		public Material sharedMaterial
		{
			get { return shared ?? (shared = new Material("Default-Material")); }
			set { shared = value; own = null; }
		}
		// The first read makes this renderer's own copy of the shared material.
		public Material material
		{
			get { return own ?? (own = shared = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }); }
			set { own = shared = value; }
		}
	}
}
