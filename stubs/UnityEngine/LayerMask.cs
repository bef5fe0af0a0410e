// Stand-in for UnityEngine.LayerMask: a layer bit mask and the project's layer names.
namespace UnityEngine
{
	public struct LayerMask
	{
		// The project's layers: Unity's built-in ones and the game's own from 8 up.
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			names[8] = "1001-Terrain"; names[9] = "1001-Player"; names[10] = "1001-Barrier";
			names[11] = "1001-Element"; names[12] = "1001-Event"; names[13] = "1001-OccCulling";
		}

		int mask;
		public int value { get { return mask; } set { mask = value; } }

		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < names.Length; i++)
				if (names[i] != null && names[i] == layerName) return i;
			return -1;
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] ?? "" : ""; }
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0) m |= 1 << l;
			}
			return m;
		}
	}
}
