/*
 * Signs the player in and reports the result through one stored callback. Login either asks the
 * channel SDK to log in, or in GM mode uses a PlayerPrefs cache keyed by the device id. The SDK's
 * answer comes back as notification "1001" into NotifyResult. When no cached account fits,
 * Register asks the statistics server for a uid, saves it to the cache and then continues. Every
 * path ends in UserSuccessCallback (code 1) or UserErrorCallBack (code 0); both set _state back to
 * normal so Login can run again.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using BestHTTP;
using System;


//用户信息
public class JALSAVIOUserManager : MonoBehaviour 
{
    private static JALSAVIOUserManager _instance;
    private const String BX_USER_CACHE_KEY = "quatatorUserCacheKey";
    /// <summary>
    /// Cached server account; its sdkUid records which SDK uid or device id it was registered for.
    /// </summary>
    private JALSAVIOUserManager.JALSAVIOUserCacheInfo _userCacheInf;
    private BXUserInfo _sdkUserInf;
    private bool _isNewUser;
    /// <summary>
    /// Guards Login against overlapping calls; it holds login while a sign-in is in progress.
    /// </summary>
    private JALSAVIOState _state = JALSAVIOState.normal;
    class JALSAVIOUserCacheInfo
    {
        public String uid;
        public String sdkUid;
        public String userName;
    }
    /// <summary>
    /// Holds the callback and version of the current Login, so later asynchronous steps report to
    /// the right caller.
    /// </summary>
    private JALSAVIOUserManager.JALSAVIOUserLoginTemp _temp = new JALSAVIOUserManager.JALSAVIOUserLoginTemp();
    class JALSAVIOUserRegisterRq
    {
        public String game;
        public String channel;
        public String version;
        public String imei;
    }
    class JALSAVIOUserRegisterRp : JALSAVIOResponseBase
    {
        public String uid;
        public bool newUser;
        public JALSAVIOUserManager.JALSAVIOUserCacheInfo userInfo;
    }
    class JALSAVIOUserLoginTemp
    {
        public String version;
        public OnJALSAVIOLoginDelegate callback;
    }

    public static JALSAVIOUserManager Instance
    {
        get
        {
            return _instance;
        }
    }
    /// <summary>
    /// 用户信息
    /// </summary>
    public BXUserInfo SdkUserInf
    {
        get { return _sdkUserInf; }
        set { _sdkUserInf = value; }
    }


    private void Awake()
    {
        // Registers as the singleton and subscribes to notification "1001", which carries the
        // channel SDK's login answer.
        _instance = this;
        JALSAVIOTools.AddObserver(this, NotifyResult, "1001");
    }

    /// <summary>
    /// 强制用户
    /// </summary>
    /// <param name="sdkUserInf"></param>
    public void ForceUser(BXUserInfo sdkUserInf)
    {
        _sdkUserInf = sdkUserInf;
    }
    /// <summary>
    /// 通知来了 ;)
    /// </summary>
    /// <param name="notify"></param>
    private void NotifyResult(Notification notify)
    {
        // Type 1 means the SDK login succeeded and param["user"] holds the user JSON; any other
        // type reports desc as an error.
        BXNotifyDataBean notifyDataBean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = notifyDataBean.param;
        string desc = JALSAVIOTools.GetDicString(param, "desc");

        if (notifyDataBean.type == 1)
        {
            String tSdkUserInfoParam = JALSAVIOTools.GetDicString(param, "user");
            PraseUserJson(tSdkUserInfoParam);
        }
        else
        {
            UserErrorCallBack(desc);
        }
    }
  

    /// <summary>
    /// 解析用户数据
    /// </summary>
    /// <param name="json"></param>
    private void PraseUserJson(string json)
    {
        try
        {
            _sdkUserInf = JsonMapper.ToObject<BXUserInfo>(json);
        }
        catch (Exception ex)
        {
            JALSAVIOLogUtil.DebugForceLog("解析Notify UserJson错误:" + json + " e:" + ex.ToString());
            UserErrorCallBack("渠道错误");
            return;
        }

        // The cached server uid is reused only when it was registered for this same SDK uid. A
        // missing cache or a different SDK account starts a new registration keyed by the SDK uid.
        _userCacheInf = GetCacheInf();
        if (_userCacheInf == null || !_sdkUserInf.uid.Equals(_userCacheInf.sdkUid))
        {
            Register(_temp.callback, _sdkUserInf.uid, _temp.version, () =>
            {
                // The SDK uid is replaced by the server uid, so callers receive the server's id.
                _sdkUserInf.uid = _userCacheInf.uid;
                UserSuccessCallback("成功登录!", _sdkUserInf);
            });
        }
        else
        {
            _sdkUserInf.uid = _userCacheInf.uid;
            UserSuccessCallback("成功登录!", _sdkUserInf);
        }
    }

    private void UserErrorCallBack(string desc)
    {
        // Uses the callback stored by Login, not one passed in, so it must run only after Login
        // has filled _temp.
        _temp.callback(0, desc, null);
        _state = JALSAVIOState.normal;
    }

    private void UserSuccessCallback(string desc, BXUserInfo info)
    {
        _temp.callback(1, desc, info);
        _state = JALSAVIOState.normal;
    }

	/// <summary>
	/// 登录
	/// </summary>
	/// <param name="callback"></param>
	/// <param name="version"></param>
	public void Login(OnJALSAVIOLoginDelegate callback, string version = "1.0.0")
    {
        // A second Login while one is running gets code 66, and the first call's callback stays in
        // place.
        if (_state != JALSAVIOState.normal)
        {
            callback(66, "登录中，请等待!", null);
            return;
        }
        _state = JALSAVIOState.login;
        _temp.version = version;
        _temp.callback = callback;

        String imei = BXGameConfigManager.Imei;
        // In SDK mode the result arrives later through NotifyResult, and the callback passed here
        // is reached only through _temp.
        if (BXChannelManager.Config.sdkLogin)
        {
            LoginSDK(callback);

            return;
        }

        LoginGM(callback, imei, version);
    }

    public void CreateNotNetUser(string imei)
    {
        _sdkUserInf = new BXUserInfo();
        _sdkUserInf.uid = imei;
        _sdkUserInf.param = new Dictionary<string, string>();
    }

    private void LoginSDK(OnJALSAVIOLoginDelegate callback)
    {
        JALSAVIOManager.NotifyChannelSdk("loginSdk");
    }

    private void LoginGM(OnJALSAVIOLoginDelegate callback, String imei, String version)
    {
        _userCacheInf = GetCacheInf();
        // First run on this device: register with the device id, then build the user from the new
        // cache entry.
        if (_userCacheInf == null)
        {
            Register(callback, imei, version, () =>
            {
                CreateGmSdkUser("注册成功!");
            });
            return;
        }
        CreateGmSdkUser("登录成功");
    }
    private void CreateGmSdkUser(string desc)
    {
        _sdkUserInf = new BXUserInfo();
        // Needs _userCacheInf to be set, either read from the cache or filled by Register.
        _sdkUserInf.uid = _userCacheInf.uid;
        _sdkUserInf.param = new Dictionary<string, string>();
        // A missing user name becomes an empty nickName.
        _sdkUserInf.param.Add("nickName", _userCacheInf.userName != null ? _userCacheInf.userName : String.Empty);
        UserSuccessCallback(desc, _sdkUserInf);
    }

    private void Register(OnJALSAVIOLoginDelegate callback, string imei, string version, System.Action registerSuccess)
    {
        ChannelConfig channelConfig = BXChannelManager.Config;
        String dataJson = JsonMapper.ToJson(new JALSAVIOUserManager.JALSAVIOUserRegisterRq()
        {
            game = channelConfig.gameId,
            channel = channelConfig.channel,
            imei = imei,
            version = version
        });

        // Every failure path reports an error and stops, so registerSuccess runs only after a
        // parsed response whose result is the string "true".
        OnRequestFinishedDelegate responseCallback = (request, response) =>
        {
            if (request == null || response == null)
            {
                String desc = "注册失败，无法连接服务器!";
                UserErrorCallBack(desc);
                JALSAVIOLogUtil.DebugForceLog(desc);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(String.Empty))
            {
                String desc = "注册失败，服务器无响应!";
                UserErrorCallBack(desc);
                JALSAVIOLogUtil.DebugForceLog(desc);
                return;
            }
            JALSAVIOUserManager.JALSAVIOUserRegisterRp rp;
            try
            {
                rp = JsonMapper.ToObject<JALSAVIOUserManager.JALSAVIOUserRegisterRp>(response.DataAsText);
            }
            catch
            {
                String desc = "注册失败，服务器错误!";
                UserErrorCallBack(desc);
                JALSAVIOLogUtil.DebugForceLog(desc + ":" + response.DataAsText);
                return;
            }

            if (!rp.result.Equals("true"))
            {
                String desc = "注册失败!" + rp.reason + " data:" + response.DataAsText;
                UserErrorCallBack(desc);
                JALSAVIOLogUtil.DebugForceLog(desc);
                return;
            }

            _isNewUser = rp.newUser;
            _userCacheInf = new JALSAVIOUserManager.JALSAVIOUserCacheInfo();
            _userCacheInf.uid = rp.uid;
            // The id used to register is saved as sdkUid; PraseUserJson compares the next SDK uid
            // against it.
            _userCacheInf.sdkUid = imei;
            _userCacheInf.userName = rp.userInfo != null ? rp.userInfo.userName : String.Empty;
            SaveCacheInf();

            registerSuccess();
        };

        // The request JSON is sent as the data query parameter of a GET.
        BXHttpUtils.getInstance().UrlGet("http://stats-server.example:8080/gm/statistics_suser/api_register?data=" + dataJson, responseCallback);
    }


    public void ClearCacheInf()
    {
        // An empty entry makes GetCacheInf return null, so the next login registers again.
        PlayerPrefs.SetString(BX_USER_CACHE_KEY, String.Empty);
    }

    private JALSAVIOUserCacheInfo GetCacheInf()
    {
        // An absent or empty entry and unparsable JSON both give null, which callers treat as
        // having no account.
        String userCacheInfoJson = PlayerPrefs.GetString(BX_USER_CACHE_KEY, String.Empty);
        if (userCacheInfoJson.Equals(String.Empty))
        {
            return null;
        }
        try
        {
            JALSAVIOUserCacheInfo tCachedInfo = JsonMapper.ToObject<JALSAVIOUserCacheInfo>(userCacheInfoJson);
            return tCachedInfo;
        }
        catch (Exception e)
        {
            JALSAVIOLogUtil.DebugForceLog("GetCacheInf:" + e.ToString());
        }
        return null;
    }

    private void SaveCacheInf()
    {
        if (_userCacheInf == null)
        {
            JALSAVIOLogUtil.DebugForceLog("SaveCacheInf _userCacheInf = null!");
            return;
        }
        try
        {
            String userCacheInfoJson = JsonMapper.ToJson(_userCacheInf);
            PlayerPrefs.SetString(BX_USER_CACHE_KEY, userCacheInfoJson);
        }
        catch (Exception e)
        {
            JALSAVIOLogUtil.DebugForceLog("SaveCacheInf:" + e.ToString());
        }
    }
}
