// Stand-in for FairyGUI's UIPackage, UIObjectFactory, FontManager and FairyGUI.Utils.XML: packages are read from plain view descriptions.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace FairyGUI.Utils
{
	public class XML { }
}

namespace FairyGUI
{
	/*
	 * A package is the text asset at the path given to AddPackage (src/Resources/UI/<name>.txt), one entry a line,
	 * '#' starts a comment:
	 *   package <name> <id>                                   the package; <id> is the 8 characters after ui:// in its URLs
	 *   item <itemId> <itemName> <GComponent|GButton|GList|GProgressBar> [<width> <height>]
	 *                                                         a component item, URL ui://<id><itemId>, with its size where the
	 *                                                         code reads it; the lines below are its
	 *   child <type> <name> [<itemType> <count>] [hidden]     children in editor order; <type> is a FairyGUI type (GButton,
	 *                                                         GTextField, GLoader, ...) or the URL of a component item; a GList
	 *                                                         child may name its item (type or URL, its defaultItem when a URL)
	 *                                                         and how many items it holds from the start; hidden: saved
	 *                                                         invisible, it starts with visible false
	 *   controller <name> <pageCount>                         its controllers in order, pages named 0, 1, ...
	 *   transition <name> [<seconds>]                         its transitions in order, each lasting 0.3 seconds if not given
	 */
	public class UIPackage
	{
		class ChildDesc { public string type, name, itemType; public int count; public bool hidden; }

		class Item
		{
			public UIPackage owner;
			public string id, name, type;
			public float width, height;
			public readonly List<ChildDesc> children = new List<ChildDesc>();
			public readonly List<KeyValuePair<string, int>> controllers = new List<KeyValuePair<string, int>>();
			public readonly List<KeyValuePair<string, float>> transitions = new List<KeyValuePair<string, float>>();
		}

		static readonly List<UIPackage> packages = new List<UIPackage>();
		readonly Dictionary<string, Item> itemsById = new Dictionary<string, Item>();
		readonly Dictionary<string, Item> itemsByName = new Dictionary<string, Item>();
		string path;

		public string id { get; private set; }
		public string name { get; private set; }

		public static UIPackage GetById(string id) { return packages.Find(p => p.id == id); }
		public static UIPackage GetByName(string name) { return packages.Find(p => p.name == name); }

		public static UIPackage AddPackage(string descFilePath)
		{
			UIPackage pkg = packages.Find(p => p.path == descFilePath);
			if (pkg != null) return pkg;
			TextAsset asset = Resources.Load<TextAsset>(descFilePath);
			if (asset == null) throw new Exception("FairyGUI: package not found at " + descFilePath);
			pkg = Parse(asset.text);
			pkg.path = descFilePath;
			packages.RemoveAll(p => p.id == pkg.id || p.name == pkg.name);
			packages.Add(pkg);
			return pkg;
		}

		public static void RemovePackage(string packageIdOrName)
		{
			packages.RemoveAll(p => p.id == packageIdOrName || p.name == packageIdOrName);
		}

		static UIPackage Parse(string text)
		{
			var pkg = new UIPackage();
			Item item = null;
			int lineNo = 0;
			foreach (string raw in text.Split('\n'))
			{
				lineNo++;
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == '#') continue;
				string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				bool hidden = f[0] == "child" && f[f.Length - 1] == "hidden";
				if (hidden) Array.Resize(ref f, f.Length - 1);
				if (f[0] == "package" && f.Length == 3) { pkg.name = f[1]; pkg.id = f[2]; }
				else if (f[0] == "item" && (f.Length == 4 || f.Length == 6))
				{
					item = new Item { owner = pkg, id = f[1], name = f[2], type = f[3] };
					if (f.Length == 6) { item.width = float.Parse(f[4], CultureInfo.InvariantCulture); item.height = float.Parse(f[5], CultureInfo.InvariantCulture); }
					pkg.itemsById[item.id] = item;
					pkg.itemsByName[item.name] = item;
				}
				else if (item != null && f[0] == "child" && (f.Length == 3 || f.Length == 5))
					item.children.Add(new ChildDesc { type = f[1], name = f[2], itemType = f.Length == 5 ? f[3] : null, count = f.Length == 5 ? int.Parse(f[4]) : 0, hidden = hidden });
				else if (item != null && f[0] == "controller" && f.Length == 3)
					item.controllers.Add(new KeyValuePair<string, int>(f[1], int.Parse(f[2])));
				else if (item != null && f[0] == "transition" && (f.Length == 2 || f.Length == 3))
					item.transitions.Add(new KeyValuePair<string, float>(f[1], f.Length == 3 ? float.Parse(f[2], CultureInfo.InvariantCulture) : 0.3f));
				else throw new Exception("FairyGUI: bad package line " + lineNo + ": " + line);
			}
			if (pkg.id == null) throw new Exception("FairyGUI: package line missing");
			return pkg;
		}

		public static GObject CreateObject(string pkgName, string resName)
		{
			UIPackage pkg = GetByName(pkgName);
			Item item;
			if (pkg == null || !pkg.itemsByName.TryGetValue(resName, out item)) return null;
			return Build(item);
		}

		public static GObject CreateObjectFromURL(string url)
		{
			Item item = GetItemByURL(url);
			return item == null ? null : Build(item);
		}

		// Items that the descriptions list have id URLs; art that they leave out gets a ui://<package>/<name> URL.
		public static string GetItemURL(string pkgName, string resName)
		{
			UIPackage pkg = GetByName(pkgName);
			if (pkg == null) return null;
			Item item;
			return pkg.itemsByName.TryGetValue(resName, out item) ? "ui://" + pkg.id + item.id : "ui://" + pkgName + "/" + resName;
		}

		static Item GetItemByURL(string url)
		{
			if (url == null || !url.StartsWith("ui://")) return null;
			int slash = url.IndexOf('/', 5);
			UIPackage pkg;
			Item item = null;
			if (slash > 0)
			{
				pkg = GetByName(url.Substring(5, slash - 5));
				if (pkg != null) pkg.itemsByName.TryGetValue(url.Substring(slash + 1), out item);
			}
			else if (url.Length > 13)
			{
				pkg = GetById(url.Substring(5, 8));
				if (pkg != null) pkg.itemsById.TryGetValue(url.Substring(13), out item);
			}
			return item;
		}

		static GObject Create(string type)
		{
			if (type.StartsWith("ui://"))
			{
				GObject obj = CreateObjectFromURL(type);
				if (obj == null) throw new Exception("FairyGUI: no item " + type);
				return obj;
			}
			Type t = typeof(GObject).Assembly.GetType("FairyGUI." + type);
			if (t == null || !typeof(GObject).IsAssignableFrom(t)) throw new Exception("FairyGUI: unknown type " + type);
			return (GObject)Activator.CreateInstance(t);
		}

		// The class bound to the item's URL (or its base type), with its children, controllers and transitions; then ConstructFromXML.
		static GObject Build(Item item)
		{
			GObject obj = UIObjectFactory.NewObject("ui://" + item.owner.id + item.id) ?? Create(item.type);
			obj.name = item.name;
			obj.SetSize(item.width, item.height);
			var com = obj as GComponent;
			if (com != null)
			{
				foreach (ChildDesc c in item.children)
				{
					GObject child = Create(c.type);
					child.name = c.name;
					child.visible = !c.hidden;
					com.AddChild(child);
					var list = child as GList;
					if (list == null || c.itemType == null) continue;
					if (c.itemType.StartsWith("ui://")) list.defaultItem = c.itemType;
					for (int i = 0; i < c.count; i++) list.AddChild(Create(c.itemType));
				}
				foreach (KeyValuePair<string, int> c in item.controllers)
				{
					var pages = new string[c.Value];
					for (int i = 0; i < pages.Length; i++) pages[i] = i.ToString();
					com.controllers.Add(new Controller(c.Key, pages) { parent = com });
				}
				foreach (KeyValuePair<string, float> t in item.transitions)
					com.transitions.Add(new Transition(com, t.Key, t.Value));
			}
			obj.Setup();
			if (com != null) com.ConstructFromXML(null);
			return obj;
		}
	}

	public static class UIObjectFactory
	{
		static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>();

		public static void SetPackageItemExtension(string url, Type type) { extensions[url] = type; }

		internal static GObject NewObject(string url)
		{
			Type type;
			return extensions.TryGetValue(url, out type) ? (GObject)Activator.CreateInstance(type) : null;
		}
	}

	public class BaseFont
	{
		public string name;
	}

	public static class FontManager
	{
		static readonly Dictionary<string, BaseFont> fonts = new Dictionary<string, BaseFont>();

		public static void RegisterFont(BaseFont font, string alias)
		{
			fonts[font.name] = font;
			if (alias != null) fonts[alias] = font;
		}

		public static BaseFont GetFont(string name)
		{
			BaseFont font;
			if (!fonts.TryGetValue(name, out font)) fonts[name] = font = new BaseFont { name = name };
			return font;
		}
	}
}
