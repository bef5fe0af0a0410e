/*
 * Collects gameplay, payment and ad analytics and forwards them to the Umeng wrapper and, for
 * dictionary events, also to the QQ game SDK. Callers use the lazily created Instance, and init
 * must run first because it starts both SDKs, stores the game, channel and user ids, and starts
 * the session timer. A shared table of start times links the timing calls: BeginTime stores
 * DateTime.Now under an event id, getEventTime measures elapsed milliseconds from it, and EndTime
 * sends that value as an event. Each level method sends a custom event with the level and the time
 * since StartLevel, then makes the matching Umeng level call.
 */
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using LitJson;
using UnityEngine;
using DG.Tweening;

public class BXStatisticsManage
{
    /// <summary>
    /// Event ids are sent to the SDKs as they stand; the private ones are raised only by this
    /// class's own methods.
    /// </summary>
    private const string LOGIN = "login";
    private const string FINISH_LEVEL = "finish_level";
    private const string FAIL_LEVEL = "fail_level";
    private const string START_LEVEL = "start_level";
    private const string EXIT_LEVEL = "exit_level";
    private const string RESET_LEVEL = "reset_level";

    /// <summary>
    /// Key of the session timer that init starts and Destroy reports.
    /// </summary>
    private const string GAME_TIME = "gameTime";

    private const string MENU_OPERATION = "menu_operation";

    public const string EVENT_PAY_START = "pay_start";
    public const string EVENT_PAY_SUCCEED = "pay_succeed";
    public const string EVENT_PAY_FAIL = "pay_fail";
    public const string EVENT_PAY_CANCEL = "pay_cancel";

    public const string EVENT_END_POINT = "event_point";

    public const string EVENT_PAY_DETAILED = "payDetailed";

    public const string EVENT_PLAY_AD_STATE = "playAdState";

    /// <summary>
    /// init sets these; until then they hold empty strings.
    /// </summary>
    private string _gameId = string.Empty;
    private string _channelId = string.Empty;
    private string _uid = string.Empty;

    private static BXStatisticsManage _instance = null;

    static string event_url = JALSAVIOConst.GM_STATISTICS_EVENT_HOST;

    /// <summary>
    /// Maps an event id to the DateTime of its last BeginTime; entries are overwritten but never
    /// removed, so later reads keep measuring from the latest start.
    /// </summary>
    private Hashtable _eventTime = new Hashtable();

    public BXStatisticsManage()
    {
    }

    public static BXStatisticsManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BXStatisticsManage();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Reads the QQ app key from the game config's param dictionary under GAME_CONFIG_PARAM_APP_KEY
    /// and starts both SDKs before storing the ids; only returning users (newUser false) get a
    /// login event here.
    /// </summary>
    public void init(string gameId, string channelId, string uid, bool newUser)
    {
        BXUmGameSdk.Init(BXChannelManager.Config.unKey, channelId);
        string qqGameAppKey = JALSAVIOTools.GetDicString(BXGameConfigManager.Config.param, BXQQGameSdk.GAME_CONFIG_PARAM_APP_KEY);
        BXQQGameSdk.Init(qqGameAppKey, channelId, uid);
        _gameId = gameId;
        _channelId = channelId;
        _uid = uid;
        BeginTime(GAME_TIME);
        if (!newUser)
        {
            Instance.Login();
        }
    }

    /// <summary>
    /// Sends gameTime with the milliseconds since init; if init never ran, EndTime finds no start
    /// time and sends nothing.
    /// </summary>
    public void Destroy()
    {
        EndTime(GAME_TIME);
    }

    /// <summary>
    /// These two overloads report only to Umeng, while the dictionary overload below also reports
    /// to the QQ SDK; the fixed def entry keeps the attribute dictionary non-empty.
    /// </summary>
    public void Event(string eventId)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("def", "default");
        BXUmGameSdk.Event(eventId, dic);
    }

    public void Event(string eventId, string desc)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("desc", desc);
        BXUmGameSdk.Event(eventId, dic);
    }

    /// <summary>
    /// Main path for dictionary events: the same dictionary object goes to QQ first, then to Umeng.
    /// </summary>
    public void Event(string eventId, Dictionary<string, string> data)
    {
        BXQQGameSdk.Event(eventId, data);
        BXUmGameSdk.Event(eventId, data);
    }

    /// <summary>
    /// Beginning an id again replaces its start time, so only the latest begin counts.
    /// </summary>
    public void BeginTime(string eventId)
    {
        if (_eventTime.Contains(eventId))
        {
            _eventTime[eventId] = System.DateTime.Now;
        }
        else
        {
            _eventTime.Add(eventId, System.DateTime.Now);
        }
    }

    /// <summary>
    /// An empty time means BeginTime was never called for this id, and no event is sent; the entry
    /// stays in the table, so a second EndTime reports again from the same start.
    /// </summary>
    public void EndTime(string eventId)
    {
        string time = getEventTime(eventId);
        if (time.Equals(string.Empty))
        {
            return;
        }
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("time", time + string.Empty);
        Event(eventId, dic);
    }

    /**
	 * 获得事件持续时长
	 */
    public string getEventTime(string eventId)
    {
        // ExecDateDiff gives the result; for example, a begin at 10:00:00.000 read at 10:00:02.250
        // returns "2250".
        if (!_eventTime.ContainsKey(eventId))
        {
            return string.Empty;
        }
        System.DateTime oldTime = (System.DateTime)_eventTime[eventId];
        string time = ExecDateDiff(oldTime, System.DateTime.Now);
        return time;
    }

    public void Login()
    {
        // Login is sent with an empty attribute dictionary.
        Event(LOGIN, new Dictionary<string, string>());
    }

    public void MenuOperation(Dictionary<string, string> dic)
    {
        Event(MENU_OPERATION, dic);
    }

    /**
 * 开始游戏关卡
 * @param level 关卡等级
 */

    public void StartLevel(string level)
    {
        // Restarts the shared START_LEVEL timer that FinishLevel, FailLevel, ExitLevel and
        // ResetLevel read; there is one timer for all levels, not one per level.
        BeginTime(START_LEVEL);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("level", level);
        Event(START_LEVEL, dic);
        BXUmGameSdk.StartLevel(level);
    }

    /***
	 * 完成游戏关卡
	 * @param level 完成关卡
	 */

    public void FinishLevel(string level, Dictionary<string, string> add = null)
    {
        // Milliseconds since the last StartLevel, or empty if there was none; the timer is not
        // stopped, so later reads still measure from that same start.
        string time = getEventTime(START_LEVEL);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("level", level);
        dic.Add("time", time + string.Empty);
        if (add != null)
        {
            // Extra entries are copied after level and time; a key named level or time in add
            // makes Dictionary.Add throw ArgumentException.
            foreach (string key in add.Keys)
            {
                dic.Add(key, add[key]);
            }
        }
        Event(FINISH_LEVEL, dic);

        BXUmGameSdk.FinishLevel(level);
    }

    /**
	 * 游戏关卡失败
	 * @param level 失败关卡
	 */

    public void FailLevel(string level)
    {
        string time = getEventTime(START_LEVEL);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("level", level);
        dic.Add("time", time + string.Empty);
        Event(FAIL_LEVEL, dic);

        BXUmGameSdk.FailLevel(level);
    }

    /**
	 * 退出游戏关卡
	 * @param level 退出关卡
	 */

    public void ExitLevel(string level)
    {
        string time = getEventTime(START_LEVEL);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("level", level);
        dic.Add("time", time + string.Empty);
        Event(EXIT_LEVEL, dic);

        // Umeng receives the exit as a failed level, while the custom event keeps the exit_level
        // id.
        BXUmGameSdk.FailLevel(level);
    }

    /**
	 * 游戏关卡重玩
	 * @param level 关卡重玩
	 */

    public void ResetLevel(string level)
    {
        // Does not restart the START_LEVEL timer, so the time is still measured from the last
        // StartLevel.
        string time = getEventTime(START_LEVEL);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("level", level);
        dic.Add("time", time + string.Empty);
        Event(RESET_LEVEL, dic);

        // Umeng receives a reset as a new level start.
        BXUmGameSdk.StartLevel(level);
    }

    /// <summary>
    /// function_name is added only when function is non-empty, and the event goes to both SDKs
    /// through the dictionary overload.
    /// </summary>
    public void BeginPay(string payName, string price, string function = "")
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("price", price);
        data.Add("item_name", payName);
        if (!function.Equals(string.Empty))
        {
            data.Add("function_name", function);
        }
        string eventId = EVENT_PAY_START;
        Event(eventId, data);
    }

    public void PayData(int type, string payName, string price, string order, string function = "")
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("price", price);
        data.Add("item_name", payName);
        data.Add("order_info", order);
        if (!function.Equals(string.Empty))
        {
            data.Add("function_name", function);
        }
        string eventId;
        // type 1 maps to succeeded and 2 to cancelled; any other value, for example 0, is reported
        // as failed.
        switch (type)
        {
            case 2:
                {
                    eventId = EVENT_PAY_CANCEL;
                }
                break;
            case 1:
                {
                    eventId = EVENT_PAY_SUCCEED;
                }
                break;
            default:
                {
                    eventId = EVENT_PAY_FAIL;
                }
                break;
        }
        Event(eventId, data);
    }

    /// <summary>
    /// Numbers become strings because the attribute dictionary holds strings only; a null desc
    /// becomes an empty string through the concatenation.
    /// </summary>
    public void PlayAdEvent(int adId, int type, string desc)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("type", string.Empty + type);
        data.Add("adId", string.Empty + adId);
        data.Add("desc", string.Empty + desc);
        Event(EVENT_PLAY_AD_STATE, data);
    }

    /// <summary>
    /// Shaped as a BestHTTP request callback: it returns quietly on a null request or response or
    /// on a body of "0", and otherwise logs any request exception.
    /// </summary>
    void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (request == null || response == null || response.DataAsText.Equals("0"))
        {
            return;
        }
        if (request.Exception != null)
        {
            Debug.LogError(string.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
            return;
        }
    }


    /// <summary>  
    /// 计算两个日期之间相差的毫秒数  
    /// </summary>  
    /// <param name="dateBegin">开始时间</param>  
    /// <param name="dateEnd">结束时间</param>  
    /// <returns>返回两个时间之间相差的毫秒数</returns>  
    public static string ExecDateDiff(System.DateTime dateBegin, System.DateTime dateEnd)
    {
        // Both instants become tick TimeSpans and Duration drops the sign, so argument order does
        // not matter; two times 1.5 seconds apart return "1500".
        System.TimeSpan dateDiff = new System.TimeSpan(dateBegin.Ticks);
        System.TimeSpan dateDiff2 = new System.TimeSpan(dateEnd.Ticks);
        System.TimeSpan dateDiff3 = dateDiff.Subtract(dateDiff2).Duration();
        return dateDiff3.TotalMilliseconds.ToString();
    }

    /// <summary>  
    /// 计算两个日期之间相差的分钟数  
    /// </summary>  
    /// <param name="dateBegin">开始时间</param>  
    /// <param name="dateEnd">结束时间</param>  
    /// <returns>返回两个时间之间相差的分钟数</returns>  
    public static double ExecDateDiffMinutes(System.DateTime dateBegin, System.DateTime dateEnd)
    {
        // Gives the same absolute difference as ExecDateDiff, in fractional minutes; 90 seconds
        // apart gives 1.5.
        System.TimeSpan dateDiff = new System.TimeSpan(dateBegin.Ticks);
        System.TimeSpan dateDiff2 = new System.TimeSpan(dateEnd.Ticks);
        System.TimeSpan dateDiff3 = dateDiff.Subtract(dateDiff2).Duration();
        return dateDiff3.TotalMinutes;
    }

    /// <summary>  
    /// 计算两个日期之间相差的秒数  
    /// </summary>  
    /// <param name="dateBegin">开始时间</param>  
    /// <param name="dateEnd">结束时间</param>  
    /// <returns>返回两个时间之间相差的秒数</returns>  
    public static double ExecDateDiffSecond(System.DateTime dateBegin, System.DateTime dateEnd)
    {
        // Fractional seconds from milliseconds divided by 1000; 2250 ms gives 2.25.
        System.TimeSpan dateDiff = new System.TimeSpan(dateBegin.Ticks);
        System.TimeSpan dateDiff2 = new System.TimeSpan(dateEnd.Ticks);
        System.TimeSpan dateDiff3 = dateDiff.Subtract(dateDiff2).Duration();
        return dateDiff3.TotalMilliseconds / 1000;
    }
}
