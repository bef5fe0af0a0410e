/*
 * Protobuf-net record types for config tables, and four containers that each hold several tables.
 * A record class maps each field to a wire tag through ProtoMember, and a container maps one tag
 * per table to a dictionary from int to record. AwardManager and ConsumeManager fetch single
 * AwardInfoPO and ConsumeInfoPO records by id through PropertyManager.GetPrototypeValue.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class CurrencyInfoPO
{
	/// <summary>
	/// protobuf-net calls this parameterless constructor before filling the tagged fields, so field
	/// initializers such as the empty lists run first.
	/// </summary>
	public CurrencyInfoPO(){}
	/// <summary>
	/// The tag number, not the field name or position, names the value in the binary data;
	/// renumbering a tag makes existing files fill the wrong field.
	/// </summary>
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string name;
	/// <summary>
	/// The list is serialized through this underscore field, and the getter-only property below
	/// hands out the same instance. Because it starts empty, a record with no entries gives an
	/// empty list, not null.
	/// </summary>
	[ProtoMember(3)]
	public List<string> _btnIconName = new List<string> ();
	public List<string> btnIconName{ get { return _btnIconName; } }
	[ProtoMember(4)]
	public List<string> _bigIconName = new List<string> ();
	public List<string> bigIconName{ get { return _bigIconName; } }
}
/// <summary>
/// ConsumeManager reads only value1, cast to Currency, and value2, the amount to check or take; it
/// never looks at type.
/// </summary>
[ProtoContract]
public class ConsumeInfoPO
{
	public ConsumeInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int type;
	[ProtoMember(3)]
	public int value1;
	[ProtoMember(4)]
	public int value2;
}
[ProtoContract]
public class AwardInfoPO
{
	public AwardInfoPO(){}
	[ProtoMember(1)]
	public int id;
	/// <summary>
	/// Written as the enum's integer. AwardManager grants a currency only for 1, the value both
	/// currency and Currency name, and unlocks a hero for any other value, 2 included.
	/// </summary>
	[ProtoMember(2)]
	public AwardType type;
	/// <summary>
	/// For a currency award, value1 is the Currency and value2 the count: value2 5 of Currency 1 is
	/// one AddCurrency call, while value2 3 of Currency 8 calls AddBoxCurrency three times, as 8 is
	/// at or above TreasureBox. For a hero award value1 is the hero id.
	/// </summary>
	[ProtoMember(3)]
	public int value1;
	[ProtoMember(4)]
	public int value2;
}
[ProtoContract]
public class EggAwardInfoPO
{
	public EggAwardInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int eggModelResId;
	/// <summary>
	/// The int lists at tags 3 and 5 each have a float list at the next tag; their lengths are
	/// stored apart, so nothing here keeps each pair the same length.
	/// </summary>
	[ProtoMember(3)]
	public List<int> _normalboxPrizeList = new List<int> ();
	public List<int> normalboxPrizeList{ get { return _normalboxPrizeList; } }
	[ProtoMember(4)]
	public List<float> _normalboxPrizeListProb = new List<float> ();
	public List<float> normalboxPrizeListProb{ get { return _normalboxPrizeListProb; } }
	[ProtoMember(5)]
	public List<int> _normalboxDiamondList = new List<int> ();
	public List<int> normalboxDiamondList{ get { return _normalboxDiamondList; } }
	[ProtoMember(6)]
	public List<float> _normalboxDiamondListProb = new List<float> ();
	public List<float> normalboxDiamondListProb{ get { return _normalboxDiamondListProb; } }
}
[ProtoContract]
public class GoalAwardInfoPO
{
	public GoalAwardInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public List<int> _goalPrizeList = new List<int> ();
	public List<int> goalPrizeList{ get { return _goalPrizeList; } }
}
/// <summary>
/// type holds a TaskType number as a plain int; casting it to TaskType does not check that it is a
/// defined member.
/// </summary>
[ProtoContract]
public class ConditionInfoPO
{
	public ConditionInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int type;
	[ProtoMember(3)]
	public int value1;
	[ProtoMember(4)]
	public int value2;
	[ProtoMember(5)]
	public int value3;
	[ProtoMember(6)]
	public string iconName;
}
[ProtoContract]
public class ADInfoPO
{
	public ADInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int adType;
	[ProtoMember(3)]
	public List<int> _cdTimes = new List<int> ();
	public List<int> cdTimes{ get { return _cdTimes; } }
	[ProtoMember(4)]
	public int addGlobalCdTime;
}
[ProtoContract]
public class PlayerGiftInfoPO
{
	public PlayerGiftInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int playerId;
	[ProtoMember(3)]
	public string payId;
	[ProtoMember(4)]
	public List<string> _icon = new List<string> ();
	public List<string> icon{ get { return _icon; } }
	[ProtoMember(5)]
	public string desc1;
	[ProtoMember(6)]
	public string desc2;
	[ProtoMember(7)]
	public int cost;
}
[ProtoContract]
public class GrowGiftPO
{
	public GrowGiftPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public List<int> _giftIds = new List<int> ();
	public List<int> giftIds{ get { return _giftIds; } }
}
[ProtoContract]
public class PropRandomPO
{
	public PropRandomPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public List<int> _randomIds = new List<int> ();
	public List<int> randomIds{ get { return _randomIds; } }
	[ProtoMember(3)]
	public List<float> _odds = new List<float> ();
	public List<float> odds{ get { return _odds; } }
}
/// <summary>
/// Its id is an EffectId value, so rows 43 and 44 are the two car lights that TerrainCarObject
/// picks.
/// </summary>
[ProtoContract]
public class EffectInfoPO
{
	public EffectInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int resId;
	[ProtoMember(3)]
	public int poolsize;
	[ProtoMember(4)]
	public float lifeTime;
}
[ProtoContract]
public class GameInfoStringPO
{
	public GameInfoStringPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string title;
	[ProtoMember(3)]
	public string content;
}
[ProtoContract]
public class ConstantsInfoPO
{
	public ConstantsInfoPO(){}
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public float terrainLength;
	[ProtoMember(3)]
	public float rangeRunObj;
	[ProtoMember(4)]
	public List<float> _gameDifficultys = new List<float> ();
	public List<float> gameDifficultys{ get { return _gameDifficultys; } }
	[ProtoMember(5)]
	public float magnetDistance;
	[ProtoMember(6)]
	public float helmetRODistance;
	[ProtoMember(7)]
	public List<float> _flutterDistance = new List<float> ();
	public List<float> flutterDistance{ get { return _flutterDistance; } }
	[ProtoMember(8)]
	public List<float> _bumpDistance = new List<float> ();
	public List<float> bumpDistance{ get { return _bumpDistance; } }
	[ProtoMember(9)]
	public List<float> _shoveDistance = new List<float> ();
	public List<float> shoveDistance{ get { return _shoveDistance; } }
	[ProtoMember(10)]
	public int reviveGameConsumeId;
	[ProtoMember(11)]
	public int openGameBuyProp;
	[ProtoMember(12)]
	public int normalboxXH;
	[ProtoMember(13)]
	public int diamondboxXH;
	[ProtoMember(14)]
	public int buyJGId;
	[ProtoMember(15)]
	public int normalboxCD;
	[ProtoMember(16)]
	public int freeboxCD;
	/// <summary>
	/// EggList and EggListProb are separate repeated fields, so the data format does not tie their
	/// lengths together.
	/// </summary>
	[ProtoMember(17)]
	public List<int> _EggList = new List<int> ();
	public List<int> EggList{ get { return _EggList; } }
	[ProtoMember(18)]
	public List<float> _EggListProb = new List<float> ();
	public List<float> EggListProb{ get { return _EggListProb; } }
}
/// <summary>
/// Containers of the tables that BinData.cs does not hold, one data file each, in the same form:
/// each table is a dictionary keyed by record id under its own tag.
/// </summary>
[ProtoContract]
public class ItemInfosPO
{
	public ItemInfosPO() { }
	/// <summary>
	/// Each dictionary starts empty, so a file lacking a table gives an empty dictionary, where
	/// every lookup misses, rather than a null one.
	/// </summary>
	[ProtoMember(1)]
	public Dictionary<int, CurrencyInfoPO> CurrencyInfoPODic = new Dictionary<int, CurrencyInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, ConsumeInfoPO> ConsumeInfoPODic = new Dictionary<int, ConsumeInfoPO>();
	[ProtoMember(3)]
	public Dictionary<int, AwardInfoPO> AwardInfoPODic = new Dictionary<int, AwardInfoPO>();
	[ProtoMember(4)]
	public Dictionary<int, RandomAwardInfPO> RandomAwardInfPODic = new Dictionary<int, RandomAwardInfPO>();
	[ProtoMember(5)]
	public Dictionary<int, EggAwardInfoPO> EggAwardInfoPODic = new Dictionary<int, EggAwardInfoPO>();
	[ProtoMember(6)]
	public Dictionary<int, GoalAwardInfoPO> GoalAwardInfoPODic = new Dictionary<int, GoalAwardInfoPO>();
	[ProtoMember(7)]
	public Dictionary<int, ConditionInfoPO> ConditionInfoPODic = new Dictionary<int, ConditionInfoPO>();
}
/// <summary>
/// Tags are counted per message type, so tag 1 here and tag 1 in ItemInfosPO name unrelated tables.
/// </summary>
[ProtoContract]
public class ShopInfosPO
{
	public ShopInfosPO() { }
	[ProtoMember(1)]
	public Dictionary<int, PayInfoPO> PayInfoPODic = new Dictionary<int, PayInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, ADInfoPO> ADInfoPODic = new Dictionary<int, ADInfoPO>();
	[ProtoMember(3)]
	public Dictionary<int, PlayerGiftInfoPO> PlayerGiftInfoPODic = new Dictionary<int, PlayerGiftInfoPO>();
	[ProtoMember(4)]
	public Dictionary<int, GrowGiftPO> GrowGiftPODic = new Dictionary<int, GrowGiftPO>();
}
[ProtoContract]
public class TerrainInfosPO
{
	public TerrainInfosPO() { }
	[ProtoMember(1)]
	public Dictionary<int, TerrainGroupInfoPO> TerrainGroupInfoPODic = new Dictionary<int, TerrainGroupInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, TerrainObjectPO> TerrainObjectPODic = new Dictionary<int, TerrainObjectPO>();
	[ProtoMember(3)]
	public Dictionary<int, PropRandomPO> PropRandomPODic = new Dictionary<int, PropRandomPO>();
}
/// <summary>
/// A new table needs a tag not used before in this container; reusing a removed table's number
/// makes old data be read as the new table's records.
/// </summary>
[ProtoContract]
public class GameInfosPO
{
	public GameInfosPO() { }
	[ProtoMember(1)]
	public Dictionary<int, SceneInfoPO> SceneInfoPODic = new Dictionary<int, SceneInfoPO>();
	[ProtoMember(2)]
	public Dictionary<int, SoundInfoPO> SoundInfoPODic = new Dictionary<int, SoundInfoPO>();
	[ProtoMember(3)]
	public Dictionary<int, EffectInfoPO> EffectInfoPODic = new Dictionary<int, EffectInfoPO>();
	[ProtoMember(4)]
	public Dictionary<int, PlayerPlaneInfoPO> PlayerPlaneInfoPODic = new Dictionary<int, PlayerPlaneInfoPO>();
	[ProtoMember(5)]
	public Dictionary<int, GameInfoStringPO> GameInfoStringPODic = new Dictionary<int, GameInfoStringPO>();
	[ProtoMember(6)]
	public Dictionary<int, ConstantsInfoPO> ConstantsInfoPODic = new Dictionary<int, ConstantsInfoPO>();
}
