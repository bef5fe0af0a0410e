/*
 * Holds game-wide settings as static members of plain classes. Constant has tuning constants and
 * mutable flags; the other classes hold layer indices looked up by name, a tag name, notification
 * keys and a set of event keys. The non-const statics are shared across the process, so a value
 * one caller sets is seen by every other reader.
 */
using UnityEngine;

public class Constant
{
	/// <summary>
	/// Because this is const, any branch that tests it is fixed at compile time.
	/// </summary>
	public const bool VERSION_COPYRIGHT = false;
	public const float HOME_DEF_Z_OFFSET = -43;
	public const float HOME_HERO_Z_OFFSET = -11;
	public const float HOME_CREATE_TERRAIN_OFFSET = 21;
	/// <summary>
	/// Each visual distance comes as a high and low quality pair. In both fog pairs the start lies
	/// below the end (62.5 to 192, 20 to 89).
	/// </summary>
	public const float HIGH_QUALITY_GOLD_DISTANCE = 141f;
	public const float HIGH_QUALITY_HIDE_DISTANCE = 192; //动态挡板
	public const float LOW_QUALITY_HIDE_DISTANCE = 96f; //隐藏
	public const float HIGH_QUALITY_FOG_START = 62.5f;
	public const float HIGH_QUALITY_FOG_END = 192;
	public const float LOW_QUALITY_FOG_START = 20f;
	public const float LOW_QUALITY_FOG_END = 89f;
	/// <summary>
	/// A shader property name, so it must match a property declared by the shader of the material
	/// it is set on.
	/// </summary>
	public const string MESH_RANDERER_COLOR_NAME = "_EmissionColor";
	public const float FLY_HEIGHT = 21;
	public static Vector3 homeBudingParticlePos;
	public static bool isHitLevel = true;//命中飞碟 显示提示信息
	public static bool isResultBackHome = false;//结算处理返回

	public static int Select_HomeId = 0;
	public static int Select_HeroId = 0;

	/// <summary>
	/// These flicker settings are static rather than const, so they can be changed while the game
	/// runs, and every reader then sees the new value.
	/// </summary>
	public static float carLightFlickerDistance = 64f;
	public static float carLightFlickerCount = 4f;
	public static float carLigthFlickerOffDelayTime = 0.2f;
	public static float carLigthFlickerOnDelayTime = 0.2f;
	public static bool isUseFixedUpdate = false;

	public static bool isLoaderFinish = false;

	public static bool isFirstInGame = true;
	public static bool isHigthQuality = false;//高清画质
	/// <summary>
	/// Has no initializer, so it reads 0 until assigned.
	/// </summary>
	public static float hideTerrainObjectDistance;
	/**背景音乐开关*/
	public static bool IsBGMOn = false;
	/**音效开关*/
	public static bool IsSoundOn = false;
	public static bool isPlayerShovel = false;
	public static bool isInTunnelLock = false;
	public static bool isHitEnemyLock = false;

	public static bool isReleaseShowTerrains = false;
}

public class LayerId
{
	/// <summary>
	/// Each index is looked up once, when LayerId is first used. NameToLayer returns -1 for a layer
	/// name missing from the project's layer settings.
	/// </summary>
	public static int Terrain = LayerMask.NameToLayer("1001-Terrain");
	public static int Player = LayerMask.NameToLayer("1001-Player");
	public static int Barrier = LayerMask.NameToLayer("1001-Barrier");
	public static int Element = LayerMask.NameToLayer("1001-Element");
	public static int Event = LayerMask.NameToLayer("1001-Event");
	public static int OccCulling = LayerMask.NameToLayer("1001-OccCulling");
}

public class TagId
{
	public const string TAG_IGNORE_FRONT_COL = "IgnoreFrontCol"; //忽略与玩家前碰撞
}

public class NotifName
{
	/// <summary>
	/// Notification keys are matched by string value, so a poster and its observers must use the
	/// same constant, and no two constants may share a value.
	/// </summary>
	public const string EGG_OPEN_COMPLETED = "egg_open_completed";//开蛋完成
	public const string GAME_CTRL_MOVE_LR = "g_c_m_lr";//玩家运动:左 0,右 1,没有变化 2
	public const string GAME_UI_RUN_T_INDEX = "g_u_r_t_index";
	public const string GAME_UI_BUFFER_DOUBLE_SCORE = "g_u_b_d_s";//双倍
	public const string UI_LOADING_PROGRESS = "ui_l_progress";
	public const string UI_REFRESH_CURRENCY = "ui_refresh_currency";
	public const string UI_GAME_FLASH_WHITE = "u_g_f_white";
	public const string UI_GAME_CLEAR_TO_BLACK = "u_g_f_black";
	public const string UI_GAME_BLACK_TO_CLEAR = "u_g_f_clear";
	public const string GAME_UI_ADD_GOLD = "g_u_add_g";

	public const string HOME_UPGRADE_TYPE = "h_upg_type";
	public const string UI_ADD_BUFFER = "ui_add_buffer";
	public const string UI_REMOVE_BUFFER = "ui_remove_buffer";
	public const string AUDIO_UPDATE_OFF = "audio_update_off";
	public const string GAME_PROP_MAGNET_CHILD_EFFECT = "g_p_m_c_e";

	public const string UI_GAME_ADD_EVENT_CURRENCY = "u_g_event_add_cur";
	public const string UI_GAME_TASKUPDATE = "u_g_t_update";

	public const string UI_REFRESH_TASK = "ui_refresh_task";

	public const string ANI_StartGameAnimationOver = "StartGameAnimationOver";
	public const string ANI_PlayCarDestroy = "PlayCarDestroy";

	public const string UI_TEACH_GAME = "u_teach_g";
	public const string GAME_TUNNEL_BACKGROUND_MOVE = "g_tunnle_b_m";
	public const string GAME_TUNNEL_BACKGROUND_SETPOSTION = "g_tunnel_b_m_set";
	public const string UI_HOME_REFRESHBTN = "u_home_refreshbtn";

	public const string DATA_BFU_WWWDATA = "bfu_wwwdata";
}

public class UM
{
	public const string EVENT1 = "1";
	public const string EVENT2 = "2";
	public const string EVENT3 = "3";
	public const string EVENT4 = "4";
	public const string EVENT5 = "5";
	public const string EVENT6 = "6";
	public const string EVENT7 = "7";
	public const string EVENT8 = "8";
}
