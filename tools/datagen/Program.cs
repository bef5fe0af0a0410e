// Writes the binary data under src/Resources/Data from the plain text sources beside this file:
//   tables/<Container>.txt -> Data/Proto/<Container>.bytes, a container of BinData.cs or BinDataConfig.cs
//   levels/level_<id>.txt  -> Data/TerrainData/level_<id>.bytes, a TerrainLevelData
// Usage: datagen [source folder] [Resources folder]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;

static class Program
{
	static void Main(string[] args)
	{
		// By default the sources are in the working folder and the output goes to
		// ../../src/Resources relative to it.
		string src = args.Length > 0 ? args[0] : ".";
		string res = args.Length > 1 ? args[1] : "../../src/Resources";
		// Files are handled in sorted order, so the output order does not depend on the file
		// system. Each file's name is the name of its container type.
		foreach (string file in Directory.GetFiles(Path.Combine(src, "tables"), "*.txt").OrderBy(f => f))
			Write(Path.Combine(res, "Data", "Proto", Path.GetFileNameWithoutExtension(file) + ".bytes"), ReadTables(file));
		foreach (string file in Directory.GetFiles(Path.Combine(src, "levels"), "level_*.txt").OrderBy(f => f))
			Write(Path.Combine(res, "Data", "TerrainData", Path.GetFileNameWithoutExtension(file) + ".bytes"), ReadLevel(file));
	}

	static void Write(string path, object data)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (FileStream fs = File.Create(path))
			Serializer.NonGeneric.Serialize(fs, data);
		Console.WriteLine("wrote " + path);
	}

	// Lines of a file without comments (#) and blank lines, with their line numbers.
	static IEnumerable<KeyValuePair<int, string>> Lines(string file)
	{
		string[] lines = File.ReadAllLines(file);
		for (int i = 0; i < lines.Length; i++)
			if (lines[i].Trim().Length > 0 && !lines[i].TrimStart().StartsWith("#"))
				yield return new KeyValuePair<int, string>(i + 1, lines[i]);
	}

	// "[RecordType]" starts a table, the next line names its columns (fields of the record), and
	// each further line is a row; cells are split by '|', list cells by ','.
	static object ReadTables(string file)
	{
		// Passing true makes an unknown container name throw instead of returning null.
		Type containerType = typeof(HomeInfoPO).Assembly.GetType(Path.GetFileNameWithoutExtension(file), true);
		object container = Activator.CreateInstance(containerType);
		IDictionary table = null;
		Type rowType = null;
		string[] columns = null;
		foreach (var line in Lines(file))
		{
			string text = line.Value.Trim();
			try
			{
				if (text.StartsWith("["))
				{
					string name = text.Trim('[', ']');
					// The table is the field whose last generic argument has the bracketed name;
					// for example [HomeInfoPO] picks a field whose last type argument is
					// HomeInfoPO.
					FieldInfo field = containerType.GetFields().First(f => f.FieldType.GetGenericArguments().Last().Name == name);
					// Rows are added into the dictionary the container already holds, not into a
					// new one.
					table = (IDictionary)field.GetValue(container);
					rowType = field.FieldType.GetGenericArguments().Last();
					// Clearing the columns makes the next line read as this table's header.
					columns = null;
				}
				else if (columns == null)
					columns = text.Split('|').Select(c => c.Trim()).ToArray();
				else
				{
					string[] cells = text.Split('|');
					// A row must have exactly one cell per column; a row of 2 cells under 3
					// columns fails with "2 cells for 3 columns".
					if (cells.Length != columns.Length) throw new Exception(cells.Length + " cells for " + columns.Length + " columns");
					object row = Activator.CreateInstance(rowType);
					for (int i = 0; i < columns.Length; i++)
						Set(row, columns[i], cells[i].Trim());
					// Each record type needs an int field named id. It becomes the row's key, and
					// a repeated id is rejected.
					int id = (int)rowType.GetField("id").GetValue(row);
					if (table.Contains(id)) throw new Exception("duplicate id " + id);
					table.Add(id, row);
				}
			}
			catch (Exception e)
			{
				// The error is rethrown with the file and source line number in front, keeping the
				// first exception as the inner one.
				throw new Exception(file + ":" + line.Key + ": " + e.Message, e);
			}
		}
		return container;
	}

	static void Set(object row, string column, string text)
	{
		Type type = row.GetType();
		// A column may name the field itself or the field with a leading underscore.
		FieldInfo field = type.GetField(column) ?? type.GetField("_" + column);
		if (field == null) throw new Exception(type.Name + " has no field " + column);
		if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
		{
			// List cells are appended to the list already on the row. An empty cell leaves it
			// empty, and "1, 2,3" adds 1, 2 and 3.
			IList list = (IList)field.GetValue(row);
			if (text.Length > 0)
				foreach (string part in text.Split(','))
					list.Add(Parse(field.FieldType.GetGenericArguments()[0], part.Trim()));
		}
		else if (text.Length > 0)
			field.SetValue(row, Parse(field.FieldType, text));
	}

	static object Parse(Type type, string text)
	{
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text);
		// The invariant culture makes "1.5" parse the same way on any machine's locale.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	// "terrain <id>" starts a terrain; each further line is an element:
	//   <objectId> <souceType> <type> <x,y,z> [ai=<BIAIActionType>] [speed=] [dist=] [param=] [rot=x,y,z] [scale=x,y,z]
	// and a line indented deeper than the one before it is a child of that element.
	static object ReadLevel(string file)
	{
		TerrainLevelData level = new TerrainLevelData();
		// The id comes from the file name, so level_12.txt gives 12.
		level.id = int.Parse(Path.GetFileNameWithoutExtension(file).Substring("level_".Length));
		TerrainData terrain = null;
		var parents = new List<KeyValuePair<int, TerrainElementData>>();
		foreach (var line in Lines(file))
		{
			try
			{
				string[] words = line.Value.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words[0] == "terrain")
				{
					terrain = new TerrainData { id = long.Parse(words[1]) };
					level.terrains.Add(terrain.id, terrain);
					// Elements of the new terrain must not nest under elements of the one before.
					parents.Clear();
					continue;
				}
				// The indent counts leading whitespace characters, and a tab counts the same as a
				// space.
				int indent = line.Value.Length - line.Value.TrimStart().Length;
				TerrainElementData e = new TerrainElementData
				{
					objectId = int.Parse(words[0]),
					souceType = (BISourceType)Enum.Parse(typeof(BISourceType), words[1]),
					type = (BITypeV2)Enum.Parse(typeof(BITypeV2), words[2]),
					localPosition = Vector(words[3]),
					localScale = Vector("1,1,1"),
				};
				foreach (string option in words.Skip(4))
				{
					string[] kv = option.Split('=');
					switch (kv[0])
					{
						case "ai": e.aiActionType = (BIAIActionType)Enum.Parse(typeof(BIAIActionType), kv[1]); break;
						case "speed": e.moveSpeed = float.Parse(kv[1], CultureInfo.InvariantCulture); break;
						case "dist": e.activityDistance = float.Parse(kv[1], CultureInfo.InvariantCulture); break;
						case "param": e.appendParam = float.Parse(kv[1], CultureInfo.InvariantCulture); break;
						case "rot": e.localEulerAngles = Vector(kv[1]); break;
						case "scale": e.localScale = Vector(kv[1]); break;
						default: throw new Exception("unknown option " + option);
					}
				}
				// Parents at the same or a deeper indent are dropped, so the last one left is the
				// nearest shallower element. With indents 0, 2, 4, 2, the 4 line goes under the
				// first 2, and the second 2 goes under the 0.
				parents.RemoveAll(p => p.Key >= indent);
				if (parents.Count > 0) parents.Last().Value.child.Add(e);
				else terrain.elements.Add(e);
				parents.Add(new KeyValuePair<int, TerrainElementData>(indent, e));
			}
			catch (Exception e)
			{
				throw new Exception(file + ":" + line.Key + ": " + e.Message, e);
			}
		}
		return level;
	}

	static ProptoVector3 Vector(string text)
	{
		// At least three comma-separated numbers are needed, and any beyond three are ignored.
		float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		return new ProptoVector3 { x = v[0], y = v[1], z = v[2] };
	}
}
