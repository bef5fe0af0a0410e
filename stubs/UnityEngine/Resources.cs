// Stand-in for UnityEngine.Resources, TextAsset and ScriptableObject: assets read from the folder Resources.Root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] data) { this.data = data; }
		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		// Where src/Resources is copied to; settable for tests.
		public static string Root { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// <path>.prefab gives a GameObject (or a component of its root), <path>.asset a ScriptableObject; any other <path>.*
		// gives a TextAsset.
		public static Object Load(string path, Type type)
		{
			string full = Path.Combine(Root, path);
			bool wantsPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			bool wantsAsset = typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(full + ".asset");
			string key = (wantsPrefab && File.Exists(full + ".prefab") ? "prefab:" : wantsAsset ? "asset:" : "text:") + full;
			Object asset;
			if (!cache.TryGetValue(key, out asset) || !asset)
			{
				asset = null;
				if (key.StartsWith("prefab:")) asset = Prefab.Read(full + ".prefab");
				else if (wantsAsset) asset = Prefab.ReadAsset(full + ".asset");
				else if (type.IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(Path.GetDirectoryName(full)))
					foreach (string file in Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*"))
						if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full) && !file.EndsWith(".prefab"))
						{
							asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(full) };
							break;
						}
				if (asset == null) return null;
				cache[key] = asset;
			}
			var go = asset as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		// Assets here are small text files kept while the process lives, as Unity keeps those still referenced.
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }

		internal static void Clear() { cache.Clear(); }
	}
}
