// Stand-in for UnityEngine.MaterialPropertyBlock: the colours that one renderer draws over its shared material.
using System.Collections.Generic;

namespace UnityEngine
{
	public class MaterialPropertyBlock
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.clear; }
	}
}
