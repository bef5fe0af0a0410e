// Stand-in for UnityEngine.Material: holds the colours and values the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps only the colour and float properties set on it, so HasProperty knows just those names,
	/// whereas Unity's asks the material's shader.
	/// </summary>
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
		}
		internal Material(string name) { this.name = name; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public bool HasProperty(string propertyName) { return colors.ContainsKey(propertyName) || floats.ContainsKey(propertyName); }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
	}
}
