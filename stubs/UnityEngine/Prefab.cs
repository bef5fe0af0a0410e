// Stand-in for Unity's prefab assets and Instantiate: reads <path>.prefab and <path>.asset descriptions and clones object trees.
//
// A .prefab file is an indented tree (a line belongs to the nearest less indented line above it); blank lines and
// lines starting with '#' are skipped:
//   GameObject Player                    the root object, exactly one; "GameObject" lines inside it are its children, in order
//     active = false                     under a GameObject: activeSelf, or a field/property of the GameObject or its
//     localPosition = 0, 1.5, 0          Transform (tag, layer, localPosition, localEulerAngles, localScale)
//     Component DynamicScriptContainer   a component, by its type's short or full name, found in the loaded assemblies
//       _scriptName = "PlayerController" under a Component: one of its fields (any visibility) or settable properties
//       _compentObjs = [Offset, Offset/Model]
//     GameObject Offset
//       GameObject Model
// Values: numbers, true/false, enum names, null, strings ("quoted" with \" \\ \n escapes, or bare), vectors, colours
// and rects as comma-separated numbers (optionally in parentheses), lists and arrays as [item, item, ...], and
// references to objects of the same prefab by their path from the root ("." is the root, "Offset/Model" a
// descendant); a field of a component type gets that object's component of the field's type.
//
// A <path>.asset file describes a ScriptableObject asset and the objects that it holds (Unity's sub-assets) the same
// way: lines "Asset <type> <name>" at the left, the first being the asset that Resources.Load returns, each followed by
// its indented field lines; a reference names another object of the file.
//   Asset UWGraph UW_HomeUI
//     panel = [HomeUI, Btn_kaishi]
//   Asset UWButton Btn_kaishi
//     parent = HomeUI
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	internal static class Prefab
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly object Skip = new object();

		// The loaded prefab is a template: it is not in the scene and runs no messages until it is instantiated.
		internal static GameObject Read(string file)
		{
			string[] lines = File.ReadAllLines(file, Encoding.UTF8);
			var open = new List<KeyValuePair<int, object>>();
			var assignments = new List<Action>();
			GameObject root = null;
			for (int n = 0; n < lines.Length; n++)
			{
				string line = lines[n].Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int indent = lines[n].Length - lines[n].TrimStart().Length;
				while (open.Count > 0 && open[open.Count - 1].Key >= indent) open.RemoveAt(open.Count - 1);
				object parent = open.Count > 0 ? open[open.Count - 1].Value : null;
				var parentObject = parent as GameObject;
				string where = file + ":" + (n + 1);
				object node;
				if (line.StartsWith("GameObject "))
				{
					var go = new GameObject(line.Substring(11).Trim(), true);
					if (parentObject != null) go.transform.SetParent(parentObject.transform, false);
					else if (parent != null || root != null) throw Error(where, "a GameObject must be the root or inside a GameObject");
					else root = go;
					node = go;
				}
				else if (line.StartsWith("Component "))
				{
					if (parentObject == null) throw Error(where, "a Component must be inside a GameObject");
					Type type = FindType(line.Substring(10).Trim());
					if (type == null) throw Error(where, "no component type " + line.Substring(10).Trim());
					Component c = type == typeof(Transform) ? parentObject.transform : (Component)Activator.CreateInstance(type, true);
					if (c != parentObject.transform) parentObject.Attach(c);
					node = c;
				}
				else
				{
					int eq = line.IndexOf('=');
					if (eq < 0 || parent == null) throw Error(where, "expected 'name = value' inside a GameObject or Component");
					string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
					assignments.Add(() => Assign(parent, key, value, root, where));
					continue;
				}
				open.Add(new KeyValuePair<int, object>(indent, node));
			}
			if (root == null) throw Error(file, "no GameObject");
			foreach (Action assign in assignments) assign();
			return root;
		}

		// The asset is shared by every Load of it, as Unity shares a loaded asset.
		internal static Object ReadAsset(string file)
		{
			string[] lines = File.ReadAllLines(file, Encoding.UTF8);
			var named = new Dictionary<string, Object>();
			var assignments = new List<Action>();
			Object first = null, current = null;
			for (int n = 0; n < lines.Length; n++)
			{
				string line = lines[n].Trim(), where = file + ":" + (n + 1);
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words[0] == "Asset")
				{
					Type type = words.Length == 3 ? FindType(words[1], typeof(ScriptableObject)) : null;
					if (type == null) throw Error(where, "expected 'Asset <ScriptableObject type> <name>'");
					current = (Object)Activator.CreateInstance(type, true);
					current.name = words[2];
					named[words[2]] = current;
					if (first == null) first = current;
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq < 0 || current == null) throw Error(where, "expected 'name = value' under an Asset line");
				object target = current;
				string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
				assignments.Add(() => Assign(target, key, value, null, where, named));
			}
			if (first == null) throw Error(file, "no Asset");
			foreach (Action assign in assignments) assign();
			return first;
		}

		static Exception Error(string where, string message) { return new FormatException(where + ": " + message); }

		static Type FindType(string name, Type kind = null)
		{
			kind = kind ?? typeof(Component);
			Type found;
			if (types.TryGetValue(kind.Name + ":" + name, out found)) return found;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all)
					if (t != null && (t.FullName == name || t.Name == name) && kind.IsAssignableFrom(t) && (found == null || t.FullName == name)) found = t;
			}
			return types[kind.Name + ":" + name] = found;
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members);
				if (f != null) return f;
			}
			return null;
		}

		static void Assign(object target, string key, string value, GameObject root, string where, Dictionary<string, Object> named = null)
		{
			var go = target as GameObject;
			if (go != null && key == "active") { go.active = bool.Parse(value); return; }
			FieldInfo f = FindField(target.GetType(), key);
			PropertyInfo p = f == null ? target.GetType().GetProperty(key, BindingFlags.Instance | BindingFlags.Public) : null;
			if (f == null && (p == null || !p.CanWrite) && go != null)
			{
				target = go.transform;
				p = typeof(Transform).GetProperty(key, BindingFlags.Instance | BindingFlags.Public);
			}
			if (f != null) f.SetValue(target, Parse(value, f.FieldType, root, where, named));
			else if (p != null && p.CanWrite) p.SetValue(target, Parse(value, p.PropertyType, root, where, named), null);
			else throw Error(where, target.GetType().Name + " has no member " + key);
		}

		// References go to the objects of the same prefab (root) or, for an asset, to its named objects.
		static object Parse(string text, Type type, GameObject root, string where, Dictionary<string, Object> named = null)
		{
			if (text == "null") return null;
			try
			{
				if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				{
					if (!text.StartsWith("[") || !text.EndsWith("]")) throw Error(where, "a list is written [a, b, ...]");
					Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
					var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
					foreach (string part in Split(text.Substring(1, text.Length - 2))) list.Add(Parse(part, item, root, where, named));
					if (!type.IsArray) return list;
					Array array = Array.CreateInstance(item, list.Count);
					list.CopyTo(array, 0);
					return array;
				}
				if (typeof(Object).IsAssignableFrom(type) && named != null)
				{
					Object o;
					if (!named.TryGetValue(text, out o) || !type.IsInstanceOfType(o)) throw Error(where, "no " + type.Name + " " + text + " in this asset");
					return o;
				}
				if (typeof(Object).IsAssignableFrom(type))
				{
					Transform t = text == "." ? root.transform : root.transform.Find(text);
					if (t == null) throw Error(where, "no object " + text + " in this prefab");
					if (type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
					Component c = t.gameObject.GetComponent(type);
					if (c == null) throw Error(where, text + " has no " + type.Name);
					return c;
				}
				if (type == typeof(string)) return Unquote(text);
				if (type.IsEnum) return Enum.Parse(type, text, true);
				if (type == typeof(bool)) return bool.Parse(text);
				if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
				if (type.IsValueType)
				{
					List<string> parts = Split(text.TrimStart('(').TrimEnd(')'));
					var args = new object[parts.Count];
					var argTypes = new Type[parts.Count];
					for (int i = 0; i < parts.Count; i++) { args[i] = float.Parse(parts[i], CultureInfo.InvariantCulture); argTypes[i] = typeof(float); }
					ConstructorInfo ctor = type.GetConstructor(argTypes);
					if (ctor != null) return ctor.Invoke(args);
				}
			}
			catch (FormatException e) when (!e.Message.StartsWith(where)) { throw Error(where, e.Message); }
			throw Error(where, "can't read a value of type " + type.Name + ": " + text);
		}

		static string Unquote(string text)
		{
			if (text.Length < 2 || text[0] != '"' || text[text.Length - 1] != '"') return text;
			var s = new StringBuilder();
			for (int i = 1; i < text.Length - 1; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length - 1) { c = text[++i]; if (c == 'n') c = '\n'; }
				s.Append(c);
			}
			return s.ToString();
		}

		// Splits at commas outside quotes, brackets and parentheses.
		static List<string> Split(string text)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted) { if (c == '\\') i++; else if (c == '"') quoted = false; }
				else if (c == '"') quoted = true;
				else if (c == '[' || c == '(') depth++;
				else if (c == ']' || c == ')') depth--;
				else if (c == ',' && depth == 0) { parts.Add(text.Substring(start, i - start).Trim()); start = i + 1; }
			}
			if (text.Trim().Length > 0) parts.Add(text.Substring(start).Trim());
			return parts;
		}

		// Instantiate: copies the tree, its components and their serialized fields; references into the tree are
		// pointed at the copies. Awake/OnEnable run once the copy is complete and placed.
		internal static Object Clone(Object what, GameObject original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = CopyTree(original, map);
			clone.active = false;
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			clone.transform.SetParent(parent, false);
			if (position.HasValue) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
			else if (worldPositionStays || parent == null) { clone.transform.position = original.transform.position; clone.transform.rotation = original.transform.rotation; }
			clone.SetActive(original.activeSelf);
			return map[what];
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.activeSelf };
			map[original] = clone;
			Transform from = original.transform, to = clone.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.Attach(copy);
				if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
				map[c] = copy;
			}
			foreach (Transform child in from.children) CopyTree(child.gameObject, map).transform.SetParent(to, false);
			return clone;
		}

		// Fields that Unity would serialize; the stand-ins' own component kinds copy all their state.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members))
				{
					bool serialized = f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField), false) || t.Assembly == typeof(Object).Assembly;
					if (f.IsInitOnly || !serialized) continue;
					object value = CopyValue(f.GetValue(from), f.FieldType, map);
					if (value != Skip) f.SetValue(to, value);
				}
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			var obj = value as Object;
			if (obj != null) { Object mapped; return map.TryGetValue(obj, out mapped) ? mapped : obj; }
			Type actual = value.GetType();
			if (actual.IsValueType || value is string) return value;
			var array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(actual.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), actual.GetElementType(), map), i);
				return copy;
			}
			if (actual.IsGenericType && actual.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(actual);
				foreach (object item in (IList)value) copy.Add(CopyValue(item, actual.GetGenericArguments()[0], map));
				return copy;
			}
			if (actual.IsSerializable && !(actual.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(actual))
			{
				object copy = Activator.CreateInstance(actual, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return Skip;
		}
	}
}
