/// <summary>
/// Ids and enums of the game. Where a config table or a level file stores the number, the value
/// is that number: FUIInterfaceId and FUIWindowId are UIInterfacePO and UIWindowPO ids, SoundId,
/// EffectId and Currency are SoundInfoPO, EffectInfoPO and CurrencyInfoPO ids.
/// </summary>
public enum FUIInterfaceId
{
	InterfaceId_Invaild = 0,
	Loading = 1,
	Cover = 2,
	Home = 3,
	Game = 4,
	Result = 5,
	HomeUpgrade = 6,
	JueSeShengJi = 7,
	EggUI = 8,
	TreasureChest = 9,
	TreasureChest_dakai = 10,
	PayTheMall = 11,
	IPhoneXMask = 12,
	Teach = 13,
}

/// <summary>
/// The member name is UIWindowPO.name, which FUIManager resolves to the class FUIWindow_&lt;name&gt;VO.
/// </summary>
public enum FUIWindowId
{
	Loading = 1,
	CoverUI = 2,
	HomeUI = 3,
	GameUI = 4,
	ResultUI = 5,
	HomeUpgrade = 6,
	JueSeShengJi = 7,
	EggUI = 8,
	TreasureChest = 9,
	TreasureChest_dakai = 10,
	GouMai = 11,
	IPhoneXMask = 12,
	EggUI_Open = 13,
	GamePauseUI = 14,
	GameRefocusUI = 15,
	GameSettingUI = 16,
	Bangzhuxinxi = 17,
	CodeUI = 18,
	HelpMeUI = 19,
	JiangLi = 20,
	Lock_building = 21,
	MeiRiRenWu = 22,
	RewardTips = 23,
	Tishiwenzi = 24,
	UIUnLockRoleEffect = 25,
	WaitUI = 26,
	haohualibao = 27,
	juesekubao = 28,
	FootballReward = 29,
	GameExitUI = 30,
	Juesegoumai = 31,
}

/// <summary>UIBtnEventPO.eventType.</summary>
public enum FUIEventType
{
	InInterface = 1,
	BackSpace = 2,
	Custom = 3,
}

public enum SoundId
{
	home_bgm = 1,
	run_bgm = 2,
	ball_bgm = 3,
	switch_homepage = 4,
	get_gold = 5,
	gold_doble = 6,
	score_doubles = 7,
	good_grades2 = 8,
	move_rl = 9,
	move_jump1 = 10,
	move_jump2 = 11,
	move_down1 = 12,
	move_down2 = 13,
	side_crash = 14,
	slipping_sound = 15,
	drowning_sound = 16,
	plane_sound = 17,
	car_hoot1 = 18,
	car_hoot2 = 19,
	car_passing1 = 20,
	car_passing2 = 21,
	receive_ball = 22,
	shoot_ball = 23,
	pigman_prepared = 24,
	pigman_selected = 25,
	pigman_slide = 26,
	fifi_prepared = 27,
	fifi_selected = 28,
	fifi_slide = 29,
	fifi_jump1 = 30,
	fifi_down1 = 31,
	dullman_prepared = 32,
	dullman_selected = 33,
	dullman_slide = 34,
	dullman_jump1 = 35,
}

/// <summary>
/// TerrainCarObject maps a car's typeParam 2 and 3 onto 43 and 44, the two car lights.
/// </summary>
public enum EffectId
{
	none = 0,
	hero_cjb = 1,
	hero_yc = 2,
	hero_unlock_effect = 3,
	hero_Parachute = 4,
	hero_Football = 5,
	chanqiu_effect = 6,
	goal_destroy_effect = 7,
	piqiu = 8,
	scene_open = 9,
	ui_build = 10,
	ui_spark = 11,
	UI_chidaoju = 12,
	UI_defen1_1 = 13,
	UI_defen1_2 = 14,
	UI_eag1 = 15,
	UI_gaofen = 16,
	UI_lookmap = 17,
	UI_surprise = 18,
	splash = 19,
	light_bus1 = 43,
	light_truck1 = 44,
}

/// <summary>
/// GameManager keeps the run's takings in an array indexed by value - 1, so the values run from
/// 1 without gaps, one per CurrencyInfoPO row.
/// </summary>
public enum Currency
{
	Gold = 1,
	Diamond = 2,
	Firecracker = 3,
	PropDouble = 4,
	PropHelmet = 5,
	PropMagnet = 6,
	TreasureBox = 7,
	Egg_green = 8,
	Egg_blue = 9,
	Egg_golden = 10,
	Egg_color = 11,
}

/// <summary>Tutorial steps in the order they are taught; a new save's 0 is the first.</summary>
public enum TeachId
{
	InRunning = 0,
	InHomeUpgrade = 1,
	UpgradeSc = 2,
	UpgradeSc_Finish = 3,
	InTreasureBox = 4,
	TreasureBoxOpenFinish = 5,
	TreasureBuyOpen = 6,
	TreasureClickFreeFinish = 7,
	Finish = 8,
}

/// <summary>
/// ConditionInfoPO.type. FUIWindow_GameUIVO reads 5 and 9 as the goals whose text shows only the
/// target (metres run, seconds held), so those two are traveled and lockAction.
/// </summary>
public enum TaskType
{
	getGold = 1,
	flyGetGold = 2,
	through = 3,
	useProp = 4,
	traveled = 5,
	getTreasure = 6,
	gather = 7,
	lockAction = 9,
}

public enum GameState
{
	Cover,
	Stage,
	HomeToRun,
	Run,
	GameOver,
}

/// <summary>TerrainObjectPO.typeParam of a tutorial marker; 0 is no lesson.</summary>
public enum GameTeachType
{
	Up = 1,
	Down = 2,
	Left = 3,
	Right = 4,
	Finish = 5,
}

/// <summary>0 is no buffer.</summary>
public enum BufferType
{
	Prop_Double = 1,
	Prop_Helmet = 2,
	Prop_Magnet = 3,
	Prop_Plane = 4,
	Prop_DoubleScore = 5,
	Dizziness = 6,
}

public enum TypeCollider
{
	front,
	top,
	bottom,
	bottom_Corner,
	left,
	right,
	left_CornerA,
	right_CornerB,
	left_CornerC,
	right_CornerD,
}

public enum PlayerDieAniType
{
	normalFront,
	jumpFront,
	dynamicFront,
	fallDownButtom,
}

public enum SwipeDirection
{
	Non = 0,
	Up = 1,
	Down = 2,
	Left = 3,
	Right = 4,
}

/// <summary>The settings window lists them in this order, row i being value i + 1.</summary>
public enum SettingType
{
	music = 1,
	sound = 2,
	quality = 3,
}

/// <summary>
/// AwardInfoPO.type; src names the currency award in both spellings. AwardManager unlocks the
/// hero value1 for an award of any other type, which the hero gifts use.
/// </summary>
public enum AwardType
{
	currency = 1,
	Currency = currency,
	player = 2,
}

/// <summary>GameInfoStringPO ids.</summary>
public enum GameInfoStringId
{
	help = 1,
	kfs = 2,
}

public enum BIAIActionType
{
	None = 0,
	Run = 1,
	Jump = 2,
	Down = 3,
	Free = 4,
}

/// <summary>TerrainObjectPO.typeParam of a roadblock.</summary>
public enum BIConditionType
{
	Bricks = 1,
}

/// <summary>TerrainObjectPO.typeParam of an event object.</summary>
public enum BIEventType
{
	difficulty = 1,
	Prop_Double = 2,
	Prop_Helmet = 3,
	Prop_Magnet = 4,
	Prop_Plane = 5,
	Prop_Double_Score = 6,
	Prop_Add_Firecracker = 7,
	Prop_Add_TreasureBox = 8,
	Event_ChangeMap = 9,
	Event_InTunnel = 10,
	Event_OutTunnel = 11,
	Event_Burrow = 12,
	Event_InHitEnemy = 13,
	Event_OutHitEnemy = 14,
	Event_ChangeCurve = 15,
	Event_Egg_green = 16,
	Event_Egg_blue = 17,
	Event_Egg_golden = 18,
	Event_Egg_color = 19,
	Event_KeepBall = 20,
	Event_SeeBall = 21,
	Event_ShootBall = 22,
	Event_PiQiu = 23,
	Event_BangbangTang = 24,
	Event_NengLiangBaoShi = 25,
	Event_WuLingSuo = 26,
	Event_XiaoShouQiang = 27,
}

/// <summary>Where a level element's object id comes from.</summary>
public enum BISourceType
{
	Objects = 0,
	PropRandom = 1,
	MapRandom = 2,
	AIRoot = 3,
	AIPoint = 4,
}

public enum BITypeV2
{
	Static = 0,
	Dynamic = 1,
}

/// <summary>
/// The codes PayManager passes to a purchase's callback; int constants, as the callbacks switch on the int.
/// </summary>
public static class PayResult
{
	public const int Failure = 0;
	public const int Success = 1;
	public const int Cancel = 2;
}

public enum JALSAVIOState
{
	normal,
	run,
	check,
	order,
	pay,
	login,
	Register,
}

public enum BXSDKADState
{
	normal,
	processed,
}

namespace Pellatia
{
	/// <summary>TerrainObjectPO.objectType; TerrainCarObject reads 1 as a car.</summary>
	public enum BIObjectTypeV2
	{
		Roadblock = 1,
		Currency = 2,
		Event = 3,
		Ground = 4,
		Model = 5,
		Tunnel = 6,
		AiPath = 7,
		CurrencyGroup = 8,
		Teach = 9,
		FireBurner = 10,
		TourBison = 11,
		Wind = 12,
	}
}

namespace UIWorld
{
	public enum UWLinkPinDir
	{
		Top,
		Bottom,
		Left,
		Right,
	}

	public enum UWPanelType
	{
		Button,
	}
}

// Namespaces that files import with `using` but that hold nothing those files need.
namespace Solrelia {}
namespace yy {}
namespace syvotia {}
namespace Config {}
namespace com.veltatia.framework.manager {}
namespace com.veltatia.component {}
