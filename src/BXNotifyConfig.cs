/*
 * Defines the message shapes and shared constants used between game code and native SDK plugins:
 * notification payloads, notification ids, result type codes, SDK method names and parameter keys.
 * BXAds observes notifications by these ids, compares type with the UNIFIED codes and reads
 * handlerName from param.
 */
using System.Collections.Generic;

public class BXNotifyDataBean
{
	public string id;
	/// <summary>
	/// Result code, compared with the UNIFIED constants below.
	/// </summary>
	public int type;
	/// <summary>
	/// Extra key/value data. The JALSAVIOTools GetDic helpers read it and return defaults when it
	/// is null.
	/// </summary>
	public Dictionary<string,string> param;
}

/// <summary>
/// Carries a handler, a method and a parameter string, the same three values that CallADSDK passes
/// on.
/// </summary>
public class BXHandlerNotifyBean
{
	public string handlerName;
	public string methodName;
	public string methodParam;
}

public class BXNotifyConfig
{
	public const string PLUGIN_CHANNEL_SDK = "ChannelSdk";
	public const string PLUGIN_BX_PHOTO_SDK = "bxPhotoOss";
	public const string PLUGIN_BX_GLOBAL_SDK = "bxGlobal";

	/// <summary>
	/// Ids are strings because they are used directly as notification names.
	/// </summary>
	public const string NOTIFY_DATA_ID_LOGIN = "1001";
	public const string NOTIFY_DATA_ID_PAY = "1002";
	public const string NOTIFY_DATA_ID_EXIT = "1003";
	public const string NOTIF_DATA_ID_CHECK_ORDERLEAK = "1102";
	public const string NOTIF_DATA_ID_RESTORE_PURCHASE = "1103";

	// 活动中心
	public const string NOTIFY_DATA_ID_ACTIVITY_GAME = "11001";
	// 打开登录弹窗
	public const string NOTIFY_DATA_ID_OPEN_LOGIN_DIALOG = "11002";

	//插件
	public const string NOTIFY_DATA_ID_PLUGIN_OSS_PHOTO = "21001";
	public const string NOTIFY_DATA_ID_PLUGIN_GLBOAL_ALERTDIALOG = "22001";
	/// <summary>
	/// BXAds observes these two ids for show results and prepare results.
	/// </summary>
	public const string NOTIFY_DATA_ID_PLUGIN_AD_SHOW = "23001";
	public const string NOTIFY_DATA_ID_PLUGIN_AD_PREPARE = "23002";

	// type 统一值
	public const int UNIFIED_FAIL = 0; //<!-- 失败0 -->
	public const int UNIFIED_SUCCESS = 1;//<!-- 成功1 -->
	public const int UNIFIED_CANCEL = 2;//<!-- 取消2 -->
	public const int UNIFIED_EXIT = 99;//<!-- 通知退出 -->
	/// <summary>
	/// BXAds returns this to callers when a play is refused because another request is pending.
	/// </summary>
	public const int UNIFIED_PROCESSED = 66;//<!-- 节流 -->

	// SDK 方法
	public const string SDK_METHOD_PAY = "pay";
	public const string SDK_METHOD_EXIT = "sdkExit";
	public const string SDK_METHOD_AD = "showAd";
	// 检查民错过的订单
	public const string SDK_CHECK_NOTIF_CHECK_ORDERLEAK = "checkOrderLeak";
	// 删除ios 失败订单
	public const string SDK_METHOD_DELETE_IOS_RECEIPT = "delateReceipt";
	// 削除所有ios 失败订单
	public const string SDK_METHOD_RESPTRE_PURCHASE = "RestorePurchase";
	// 活动开屏
	public const string SDK_METHOD_OPENCAMPAIGN = "openCampaign";
	// 长沙联通查询余量
	public const string SDK_METHOD_CHECK_MONTHLY_CONSUMPTION = "checkMonthlyConsumption";
	// 长沙联通订购
	public const string SDK_METHOD_ORDER_MONTHLY_CONSUMPTION = "orderMonthlyConsumption";
	// 打开登录窗口
	public const string SDK_METHOD_YIDONG_OPEN_LOGIN_DIALOG = "openLoginDialog";
	// 登录SDK
	public const string SDK_METHOD_LOGIN_SDK = "loginSdk";
	// 获取userCode
	public const string SDK_GET_USER_CODE = "getUserCode";

	// plugin
	// 打开相册
	public const string SDK_PLUGIN_METHOD_GET_PHONE_PHOTO = "getPhonePhoto";
	// 打开图片
	public const string SDK_PLUGIN_METHOD_GET_CAMERA_PHOTO = "getCameraPhoto";
	// toast
	public const string SDK_PLUGIN_METHOD_TOAST = "toast";
	// alert dialog
	public const string SDK_PLUGIN_METHOD_ALERT_DIALOG = "alertDialog";

	// key
	public const string NOTIFY_DATA_KEY_PAYNAME = "payName";
	public const string NOTIFY_DATA_KEY_DESC = "desc";
	public const string NOTIFY_DATA_KEY_USER = "user";

	public const string BX_PAY_CUSTOM_PRICE = "price";

	/// <summary>
	/// Param key under which ad notifications carry the handler name.
	/// </summary>
	public const string BX_INF_HANDLER_NAME = "handlerName";


	// 用户信息 
	public const string USER_INFO_NICKNAME = "nickName";
	public const string USER_INFO_GENDER = "gender";
	public const string USER_INFO_HEAD_PHOTO = "headphoto";
	public const string USER_INFO_PROVINCE= "province";
	public const string USER_INFO_CITY = "city";
	public const string USER_INFO_COUNTRY = "Country";
	public const string USER_INFO_SIGNATURE= "signature";
	public const string USER_INFO_TITLE= "title";
	public const string USER_INFO_STAR_LEVEL= "starlevel";
}
