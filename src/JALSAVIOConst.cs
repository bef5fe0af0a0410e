/*
 * Central table of server addresses, path segments and storage names used for statistics,
 * accounts, player saves, notices, payment and Aliyun OSS access.
 */
using UnityEngine;

public class JALSAVIOConst
{
    public JALSAVIOConst()
    {
        
    }

	/// <summary>
	/// No streaming root is configured here; every read yields string.Empty.
	/// </summary>
	public static string LOCAL_STREAMING_PATH_ROOT {
		get {
			string value = string.Empty;
			return value;
		} 
	}

    /// <summary>
    /// The port, service name and gm segment match pieces inside the full addresses below, but
    /// those addresses are written out in full rather than built from these, so changing one
    /// requires matching edits.
    /// </summary>
    public const string SERVER_PORT = "8080";
    public const string SERVICE_NAME = "game_system";
    public const string GM = "gm";
    public const string SERVER_GAME_URL = "http://statistics.gamehub.example:8080/gm";
    public const string GM_REGISTER = "http://statistics.gamehub.example:8080/gm/statistics_suser/api_register";// <!--游戏用户注册-->
    public const string GM_CODE_GIFT = "http://statistics.gamehub.example:8080/gm/statistics_exchange/api_reward";//<!--充值码领取-->
    public const string GM_SET_USERNAME = "http://statistics.gamehub.example:8080/gm/statistics_suser/api_rename";//<!--游戏用户改名-->
    public const string GM_HOLIDAY = "http://statistics.gamehub.example:8080/gm/statistics_rank/api_activity";// <!--健康节日排行榜-->
    public const string GM_UPLOAD_PLAYER_DATA = "http://statistics.gamehub.example:8080/gm/statistics_suser/api_upload";//<!--上传用户存档-->
    public const string GM_DOWNLOAD_PLAYER_DATA = "http://statistics.gamehub.example:8080/gm/statistics_suser/api_download";//<!-- 下载用户存档-->
    public const string GM_RANK_PREWEEK = "http://statistics.gamehub.example:8080/gm/statistics_rank/api_preweek";// <!--上周排行-->
	public const string GM_NOTICE = "http://statistics.gamehub.example:8080/gm/statistics_notice/api_notice";//<!-- 游戏公告 加强 -->
    public const string GM_ALIYUN_OSS = "http://statistics.gamehub.example:8080/gm/aliyun_os/api_oss_sts";//<!-- 获取阿里oss密钥 -->

    public const string GM_VERSION = "http://statistics.gamehub.example:8080/gm/statistics_version/api_version";
    public const string GM_ACCOUNT_REGISTER = "http://statistics.gamehub.example:8080/gm/statistics_account/api_register";
    public const string GM_ACCOUNT_LOGIN = "http://statistics.gamehub.example:8080/gm/statistics_account/api_login";

    public const string SERVER_PAY_URL = "http://pay.gamehub.example:8080/game_system";
    public const string ORDER_INFO_URL = "http://pay.gamehub.example:8080/game_system/interfaces/getItemSoldPayOrderInfo.do";
    public const string ORDER_INFO_URL_TENGXUN = "http://pay.gamehub.example:8080/game_system/interfaces/clientBuyItem_tencent.do";
    public const string ORDER_REPORT_PAY_RESULT = "http://pay.gamehub.example:8080/game_system/interfaces/reportPayResult.do";
    /// <summary>
    /// Unlike the rest, these two are static fields rather than const, so code can reassign them at
    /// runtime.
    /// </summary>
    public static string GM_STATISTICS_EVENT_HOST = "http://statistics.gamehub.example:8080/gm/statistics_slog/api_behavior";
    public static string STATISTICS_PAY_HOST = "http://pay.gamehub.example:8080/game_system/interfaces/itemSold.do";

    /// <summary>
    /// Object storage endpoint and bucket name.
    /// </summary>
    public const string OSS_SERVICE_HOST = "http://oss-cn-shanghai.aliyuncs.com";
    public const string OSS_BUCKET_NAME = "bxpicture-service";
}
