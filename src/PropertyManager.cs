using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Holds every config table. Each data file Data/Proto/&lt;container&gt; holds one container of
/// BinData.cs or BinDataConfig.cs, whose Dictionary&lt;int, XxxPO&gt; fields are the tables; each
/// table is registered under its record type.
/// </summary>
public class PropertyManager : SingletonManagerBase<PropertyManager>
{
	private const string PROTO_PATH = "Data/Proto/";
	private const string BUNDLE_NAME = "prototype";
	private static readonly Type[] CONTAINERS = {
		typeof(UIWindowInfoPO), typeof(GameInfosPO), typeof(ResPrefabInfoPO), typeof(ItemInfosPO),
		typeof(ShopInfosPO), typeof(PlayerPO), typeof(HomeInfosPO), typeof(LevelGroupInfosPO),
		typeof(TerrainInfosPO), typeof(TaskInfoPO),
	};

	private Dictionary<Type, IDictionary> _tables = new Dictionary<Type, IDictionary>();

	/// <summary>
	/// Reads one data file per frame. A missing file is logged and its tables stay absent.
	/// </summary>
	public IEnumerator LoadProtoData()
	{
		_tables.Clear();
		foreach (Type type in CONTAINERS)
		{
			TextAsset textAsset = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(PROTO_PATH + type.Name, BUNDLE_NAME, ResourceScope.All);
			if (textAsset != null)
			{
				object container;
				using (MemoryStream ms = new MemoryStream(textAsset.bytes))
				{
					container = Serializer.NonGeneric.Deserialize(type, ms);
				}
				foreach (FieldInfo field in type.GetFields())
				{
					IDictionary dic = field.GetValue(container) as IDictionary;
					if (dic != null)
					{
						_tables[field.FieldType.GetGenericArguments()[1]] = dic;
					}
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// The table of T keyed by id, or null when no loaded file holds it.
	/// </summary>
	public IDictionary GetPrototypeDic<T>()
	{
		IDictionary dic;
		_tables.TryGetValue(typeof(T), out dic);
		return dic;
	}

	/// <summary>
	/// Null when the table or the id is missing.
	/// </summary>
	public T GetPrototypeValue<T>(int id) where T : class
	{
		IDictionary dic = GetPrototypeDic<T>();
		if (dic == null)
		{
			Debug.LogError("PropertyManager no table|" + typeof(T).Name);
			return null;
		}
		return dic[id] as T;
	}
}
