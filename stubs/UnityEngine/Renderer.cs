// Stand-in for UnityEngine.Renderer: holds its enabled flag, material and property block; draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared, own;
		Dictionary<string, Color> blockColors = new Dictionary<string, Color>();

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

		public void GetPropertyBlock(MaterialPropertyBlock properties) { properties.colors = new Dictionary<string, Color>(blockColors); }
		public void SetPropertyBlock(MaterialPropertyBlock properties) { blockColors = new Dictionary<string, Color>(properties.colors); }
	}
}
