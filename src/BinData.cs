/*
 * Declares protobuf-net message classes for data tables and, for several groups of them, container
 * classes that hold the records in int-keyed dictionaries. Each record class keeps its single
 * values in public fields and its repeated values in public lists, with read-only property
 * aliases. A container's GetPrototypeDic<T> picks a dictionary by comparing typeof(T) with its
 * record classes and returns null for any other type. The GetPrototypeValue<T> overloads go
 * through it to fetch one record by id. Nothing in these classes adds records; the lookups only
 * read the dictionaries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// The ProtoMember numbers are the wire tags, so changing or reusing one makes data already written
/// decode into the wrong member; a new member needs an unused number. The public parameterless
/// constructor gives protobuf-net a way to create the object before it fills the members.
/// </summary>
[ProtoContract]
public class HomeInfoPO
{
	public HomeInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int type;
	[ProtoMember(3)]
	public int rootLevelId;
	[ProtoMember(4)]
	public int levelDataId;
	[ProtoMember(5)]
	public string name;
	[ProtoMember(6)]
	public List<int> _changeCommunalFacilityCount = new List<int> ();
	/// <summary>
	/// Read-only alias that returns the same list instance: adding to it changes what is
	/// serialized, and only the reference itself cannot be replaced through it.
	/// </summary>
	public List<int> changeCommunalFacilityCount{ get { return _changeCommunalFacilityCount; } }
	[ProtoMember(7)]
	public List<int> _changeCommunalFacilityGroupIds = new List<int> ();
	public List<int> changeCommunalFacilityGroupIds{ get { return _changeCommunalFacilityGroupIds; } }
	[ProtoMember(8)]
	public int communalFacilityId;
	[ProtoMember(9)]
	public int homeTerrainId;
	[ProtoMember(10)]
	public int curveIndex;
	[ProtoMember(11)]
	public int defDifficulty;
	[ProtoMember(12)]
	public List<int> _changeDifficultys = new List<int> ();
	public List<int> changeDifficultys{ get { return _changeDifficultys; } }
	[ProtoMember(13)]
	public List<int> _spawnOTF = new List<int> ();
	public List<int> spawnOTF{ get { return _spawnOTF; } }
	[ProtoMember(14)]
	public int specialTerrainCount;
	[ProtoMember(15)]
	public int groundObjectId;
	[ProtoMember(16)]
	public List<int> _npcGroupIds = new List<int> ();
	public List<int> npcGroupIds{ get { return _npcGroupIds; } }
	[ProtoMember(17)]
	public List<int> _spawnTunnel = new List<int> ();
	public List<int> spawnTunnel{ get { return _spawnTunnel; } }
	[ProtoMember(18)]
	public List<int> _entryTunnelOdds = new List<int> ();
	public List<int> entryTunnelOdds{ get { return _entryTunnelOdds; } }
	/// <summary>
	/// These group ids are strings, unlike the int id lists around them, so they cannot go to the
	/// int or long GetPrototypeValue overloads without being parsed first.
	/// </summary>
	[ProtoMember(19)]
	public List<string> _entryTunnelGroupId = new List<string> ();
	public List<string> entryTunnelGroupId{ get { return _entryTunnelGroupId; } }
	[ProtoMember(20)]
	public int consumeId;
	[ProtoMember(21)]
	public string iconName;
	[ProtoMember(22)]
	public List<int> _fogColor = new List<int> ();
	public List<int> fogColor{ get { return _fogColor; } }
	[ProtoMember(23)]
	public List<float> _fogHighDistance = new List<float> ();
	public List<float> fogHighDistance{ get { return _fogHighDistance; } }
	[ProtoMember(24)]
	public List<float> _fogLowDistance = new List<float> ();
	public List<float> fogLowDistance{ get { return _fogLowDistance; } }
	[ProtoMember(25)]
	public string tip;
}
[ProtoContract]
public class HomeUpgradeInfoPO
{
	public HomeUpgradeInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string tip;
	[ProtoMember(3)]
	public int homeId;
	[ProtoMember(4)]
	public int type;
	[ProtoMember(5)]
	public string grayIconName;
	[ProtoMember(6)]
	public string colorizedIconName;
	[ProtoMember(7)]
	public int buyConsumeId;
	[ProtoMember(8)]
	public float upgradeActionTime;
}
/// <summary>
/// Holds HomeInfoPO and HomeUpgradeInfoPO records under tags 1 and 2. The later container classes
/// use the same layout and the same lookup code.
/// </summary>
[ProtoContract]
public class HomeInfosPO
{
	public HomeInfosPO() { }
	[ProtoMember(1)]
	public Dictionary<int, HomeInfoPO> HomeInfoPODic = new Dictionary<int, HomeInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, HomeUpgradeInfoPO> HomeUpgradeInfoPODic = new Dictionary<int, HomeUpgradeInfoPO>();
	/// <summary>
	/// Compares exact types, so a subclass of a record class, like any other T, gets null. Example:
	/// GetPrototypeDic&lt;HomeUpgradeInfoPO&gt;() returns HomeUpgradeInfoPODic, while
	/// GetPrototypeDic&lt;string&gt;() returns null.
	/// </summary>
	public System.Collections.IDictionary GetPrototypeDic<T>()
	{
		Type type = typeof(T);
		if(type == typeof(HomeInfoPO)) return HomeInfoPODic;
		if(type == typeof(HomeUpgradeInfoPO)) return HomeUpgradeInfoPODic;
		return null;
	}
	/// <summary>
	/// Uses the non-generic IDictionary indexer, which on a Dictionary returns null for a missing
	/// key instead of throwing, so an unknown id yields null. If T is not one of this container's
	/// record types, dic is null and the indexer call throws NullReferenceException.
	/// </summary>
	public T GetPrototypeValue<T>(int id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		// The int is boxed for the object-keyed indexer. It still matches because the dictionary's
		// key type is int.
		return dic[id] as T;
	}
	/// <summary>
	/// The key is narrowed to int before the lookup, because the tables are int-keyed; an id
	/// outside the int range matches no record and returns null.
	/// </summary>
	public T GetPrototypeValue<T>(long id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		// The range test runs first, so an out-of-range id returns null even when T is unknown and
		// dic is null. Example: 3000000000 exceeds int.MaxValue and returns null, while 42L is
		// cast to 42 and looked up as usual.
		return id < int.MinValue || id > int.MaxValue ? null : dic[(int)id] as T;
	}
}
[ProtoContract]
public class LevelGroupInfoPO
{
	public LevelGroupInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int levelId;
	[ProtoMember(3)]
	public int groupId;
	[ProtoMember(4)]
	public List<int> _terrainGroupIds = new List<int> ();
	public List<int> terrainGroupIds{ get { return _terrainGroupIds; } }
	[ProtoMember(5)]
	public List<int> _finalGroupIds = new List<int> ();
	public List<int> finalGroupIds{ get { return _finalGroupIds; } }
	[ProtoMember(6)]
	public string tip;
}
[ProtoContract]
public class TunnelRandomPO
{
	public TunnelRandomPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public List<int> _levelIds = new List<int> ();
	public List<int> levelIds{ get { return _levelIds; } }
	[ProtoMember(3)]
	public List<float> _odds = new List<float> ();
	public List<float> odds{ get { return _odds; } }
}
/// <summary>
/// Same lookup scheme as HomeInfosPO, choosing between the LevelGroupInfoPO and TunnelRandomPO
/// tables.
/// </summary>
[ProtoContract]
public class LevelGroupInfosPO
{
	public LevelGroupInfosPO() { }
	[ProtoMember(1)]
	public Dictionary<int, LevelGroupInfoPO> LevelGroupInfoPODic = new Dictionary<int, LevelGroupInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, TunnelRandomPO> TunnelRandomPODic = new Dictionary<int, TunnelRandomPO>();
	public System.Collections.IDictionary GetPrototypeDic<T>()
	{
		Type type = typeof(T);
		if(type == typeof(LevelGroupInfoPO)) return LevelGroupInfoPODic;
		if(type == typeof(TunnelRandomPO)) return TunnelRandomPODic;
		return null;
	}
	/// <summary>
	/// A missing id gives null, while an unknown T throws NullReferenceException at the indexer, as
	/// in each container here.
	/// </summary>
	public T GetPrototypeValue<T>(int id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return dic[id] as T;
	}
	public T GetPrototypeValue<T>(long id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return id < int.MinValue || id > int.MaxValue ? null : dic[(int)id] as T;
	}
}
[ProtoContract]
public class LevelGuangMenInfoPO
{
	public LevelGuangMenInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int levelId;
	[ProtoMember(3)]
	public int difficulty1;
	[ProtoMember(4)]
	public int difficulty2;
	[ProtoMember(5)]
	public int difficulty3;
	[ProtoMember(6)]
	public int difficulty4;
	[ProtoMember(7)]
	public int difficulty5;
	[ProtoMember(8)]
	public string tip;
}
[ProtoContract]
public class PayInfoPO
{
	public PayInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string itemDescribe;
	[ProtoMember(3)]
	public string payId;
	[ProtoMember(4)]
	public string Channel;
	[ProtoMember(5)]
	public string iconName;
	[ProtoMember(6)]
	public string costDesc;
	[ProtoMember(7)]
	public string awardDesc;
	[ProtoMember(8)]
	public List<int> _awardIds = new List<int> ();
	public List<int> awardIds{ get { return _awardIds; } }
}
[ProtoContract]
public class PlayerInfoPO
{
	public PlayerInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string name;
	[ProtoMember(3)]
	public int resId;
	[ProtoMember(4)]
	public int uiResId;
	[ProtoMember(5)]
	public int planeId;
	[ProtoMember(6)]
	public int defDoubleLevel;
	[ProtoMember(7)]
	public int maxDoubleLevel;
	[ProtoMember(8)]
	public int defHelmetLevel;
	[ProtoMember(9)]
	public int maxHelmetLevel;
	[ProtoMember(10)]
	public int defMagnetLevel;
	[ProtoMember(11)]
	public int maxMagnetLevel;
	[ProtoMember(12)]
	public int defPlaneLevel;
	[ProtoMember(13)]
	public int maxPlaneLevel;
	[ProtoMember(14)]
	public int buyConsumeId;
	[ProtoMember(15)]
	public int type;
}
[ProtoContract]
public class PropValueInfoPO
{
	public PropValueInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string name;
	[ProtoMember(3)]
	public List<float> _duration = new List<float> ();
	public List<float> duration{ get { return _duration; } }
	[ProtoMember(4)]
	public List<int> _consumeIds = new List<int> ();
	public List<int> consumeIds{ get { return _consumeIds; } }
	[ProtoMember(5)]
	public List<string> _upgradeIconName = new List<string> ();
	public List<string> upgradeIconName{ get { return _upgradeIconName; } }
}
/// <summary>
/// Container pairing the PlayerInfoPO and PropValueInfoPO tables; any other T makes GetPrototypeDic
/// return null.
/// </summary>
[ProtoContract]
public class PlayerPO
{
	public PlayerPO() { }
	[ProtoMember(1)]
	public Dictionary<int, PlayerInfoPO> PlayerInfoPODic = new Dictionary<int, PlayerInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, PropValueInfoPO> PropValueInfoPODic = new Dictionary<int, PropValueInfoPO>();
	public System.Collections.IDictionary GetPrototypeDic<T>()
	{
		Type type = typeof(T);
		if(type == typeof(PlayerInfoPO)) return PlayerInfoPODic;
		if(type == typeof(PropValueInfoPO)) return PropValueInfoPODic;
		return null;
	}
	public T GetPrototypeValue<T>(int id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return dic[id] as T;
	}
	public T GetPrototypeValue<T>(long id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return id < int.MinValue || id > int.MaxValue ? null : dic[(int)id] as T;
	}
}
[ProtoContract]
public class PlayerPlaneInfoPO
{
	public PlayerPlaneInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string tip;
	[ProtoMember(3)]
	public int effectId;
	[ProtoMember(4)]
	public int startTailId;
	[ProtoMember(5)]
	public int flyTailId;
	[ProtoMember(6)]
	public int damageTailId;
}
[ProtoContract]
public class RandomAwardInfPO
{
	public RandomAwardInfPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string itemDescribe;
	[ProtoMember(3)]
	public int min;
	[ProtoMember(4)]
	public int max;
}
[ProtoContract]
public class ResPrefabeInfoPO
{
	public ResPrefabeInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string tip;
	[ProtoMember(3)]
	public string bundleName;
	[ProtoMember(4)]
	public string path;
	[ProtoMember(5)]
	public string prefabName;
}
/// <summary>
/// Holds ResPrefabeInfoPO records only. The container and record names differ by one letter and the
/// typeof check names the record class, so GetPrototypeDic&lt;ResPrefabInfoPO&gt;() returns null.
/// </summary>
[ProtoContract]
public class ResPrefabInfoPO
{
	public ResPrefabInfoPO() { }
	[ProtoMember(1)]
	public Dictionary<int, ResPrefabeInfoPO> ResPrefabeInfoPODic = new Dictionary<int, ResPrefabeInfoPO>();
	public System.Collections.IDictionary GetPrototypeDic<T>()
	{
		Type type = typeof(T);
		if(type == typeof(ResPrefabeInfoPO)) return ResPrefabeInfoPODic;
		return null;
	}
	public T GetPrototypeValue<T>(int id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return dic[id] as T;
	}
	public T GetPrototypeValue<T>(long id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return id < int.MinValue || id > int.MaxValue ? null : dic[(int)id] as T;
	}
}
[ProtoContract]
public class SceneInfoPO
{
	public SceneInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string sceneName;
	[ProtoMember(3)]
	public int stageResId;
}
[ProtoContract]
public class SoundInfoPO
{
	public SoundInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string tip;
	[ProtoMember(3)]
	public int resId;
	[ProtoMember(4)]
	public int poolsize;
	[ProtoMember(5)]
	public int type;
	[ProtoMember(6)]
	public int repeatType;
	[ProtoMember(7)]
	public float volume;
	[ProtoMember(8)]
	public float time;
}
[ProtoContract]
public class TaskAwardInfoPO
{
	public TaskAwardInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public List<int> _awardsId = new List<int> ();
	public List<int> awardsId{ get { return _awardsId; } }
	[ProtoMember(3)]
	public string name;
}
[ProtoContract]
public class TaskRandomInfoPO
{
	public TaskRandomInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public List<int> _conditionId = new List<int> ();
	public List<int> conditionId{ get { return _conditionId; } }
	[ProtoMember(3)]
	public int maxCount;
	[ProtoMember(4)]
	public string name;
}
/// <summary>
/// Container for the TaskAwardInfoPO and TaskRandomInfoPO tables, with the same lookup methods.
/// </summary>
[ProtoContract]
public class TaskInfoPO
{
	public TaskInfoPO() { }
	[ProtoMember(1)]
	public Dictionary<int, TaskAwardInfoPO> TaskAwardInfoPODic = new Dictionary<int, TaskAwardInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, TaskRandomInfoPO> TaskRandomInfoPODic = new Dictionary<int, TaskRandomInfoPO>();
	public System.Collections.IDictionary GetPrototypeDic<T>()
	{
		Type type = typeof(T);
		if(type == typeof(TaskAwardInfoPO)) return TaskAwardInfoPODic;
		if(type == typeof(TaskRandomInfoPO)) return TaskRandomInfoPODic;
		return null;
	}
	public T GetPrototypeValue<T>(int id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return dic[id] as T;
	}
	public T GetPrototypeValue<T>(long id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return id < int.MinValue || id > int.MaxValue ? null : dic[(int)id] as T;
	}
}
[ProtoContract]
public class TerrainGroupInfoPO
{
	public TerrainGroupInfoPO(){}
	[ProtoMember(1)]
	public int id;
	/// <summary>
	/// Terrain ids are stored as long. Values inside the int range can be passed straight to the
	/// long GetPrototypeValue overloads, which narrow them before the lookup.
	/// </summary>
	[ProtoMember(2)]
	public List<long> _terrainIds = new List<long> ();
	public List<long> terrainIds{ get { return _terrainIds; } }
	[ProtoMember(3)]
	public int lockNum;
	[ProtoMember(4)]
	public int difficultyType;
	[ProtoMember(5)]
	public string tip;
}
[ProtoContract]
public class TerrainInfoPO
{
	public TerrainInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int resId;
	[ProtoMember(3)]
	public string tip;
}
[ProtoContract]
public class TerrainObjectPO
{
	public TerrainObjectPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int resId;
	[ProtoMember(3)]
	public int objectType;
	[ProtoMember(4)]
	public int typeParam;
	[ProtoMember(5)]
	public int colType;
	[ProtoMember(6)]
	public int poolsize;
	[ProtoMember(7)]
	public float length;
	[ProtoMember(8)]
	public int use;
	[ProtoMember(9)]
	public string tip;
}

[ProtoContract]
public class UIInterfacePO
{
	public UIInterfacePO() { }
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string desc;
	[ProtoMember(3)]
	public string name;
	[ProtoMember(4)]
	public List<int> _windowIds = new List<int>();
	public List<int> windowIds { get { return _windowIds; } }
	[ProtoMember(5)]
	public string interfacePath;
	[ProtoMember(6)]
	public int sceneId;
}
[ProtoContract]
public class UIWindowPO
{
	public UIWindowPO() { }
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string desc;
	[ProtoMember(3)]
	public string name;
	[ProtoMember(4)]
	public string packageName;
	[ProtoMember(5)]
	public int focus;
	[ProtoMember(6)]
	public int sortingOrder;
}
[ProtoContract]
public class UIBtnEventPO
{
	public UIBtnEventPO() { }
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string desc;
	[ProtoMember(3)]
	public int windowId;
	[ProtoMember(4)]
	public string evenName;
	[ProtoMember(5)]
	public int eventType;
	[ProtoMember(6)]
	public List<int> _eventParam = new List<int>();
	public List<int> eventParam { get { return _eventParam; } }
}
/// <summary>
/// Holds three tables, so GetPrototypeDic tests three types in turn. Adding a table needs both a
/// new tagged dictionary and a matching branch there.
/// </summary>
[ProtoContract]
public class UIWindowInfoPO
{
	public UIWindowInfoPO() { }
	[ProtoMember(1)]
	public Dictionary<int, UIInterfacePO> UIInterfacePODic = new Dictionary<int, UIInterfacePO>();
	[ProtoMember(2)]
	public Dictionary<int, UIWindowPO> UIWindowPODic = new Dictionary<int, UIWindowPO>();
	[ProtoMember(3)]
	public Dictionary<int, UIBtnEventPO> UIBtnEventPODic = new Dictionary<int, UIBtnEventPO>();
	public System.Collections.IDictionary GetPrototypeDic<T>()
	{
		Type type = typeof(T);
		if (type == typeof(UIInterfacePO)) return UIInterfacePODic;
		if (type == typeof(UIWindowPO)) return UIWindowPODic;
		if (type == typeof(UIBtnEventPO)) return UIBtnEventPODic;
		return null;
	}
	public T GetPrototypeValue<T>(int id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return dic[id] as T;
	}
	public T GetPrototypeValue<T>(long id) where T : class
	{
		System.Collections.IDictionary dic = GetPrototypeDic<T>();
		return id < int.MinValue || id > int.MaxValue ? null : dic[(int)id] as T;
	}
}
