// Stand-in for UnityEngine.PlayerPrefs: keys kept in a text file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		// One line a key: key, a tab, the value; backslash, tab and line breaks escaped.
		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
				if (values != null && path == file) return values;
				file = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
		}

		// Drops what was read, so that the file is read again (a new folder or a new start).
		internal static void Clear() { values = null; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			var text = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Values) text.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
			File.WriteAllText(file, text.ToString(), Encoding.UTF8);
		}
	}
}
