/*
 * Manages game account registration and login against a remote server, and keeps the last account
 * record in PlayerPrefs. Register and Login each check _state so that only one request runs at a
 * time, store the caller's callback in _delegate, and send a JSON payload as a GET query
 * parameter. The response handler either reports an error (code 0) or builds a new cache record in
 * createGMSdkUser and reports success (code 1). Both outcome paths return _state to normal. Awake
 * must run before Instance or UserCacheInf return anything but null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;
using System.Timers;
using BestHTTP;


#region 账户信息
public class JALSAVIOAccountCacheInfo
{
	/// <summary>
	/// 服务器用户ID
	/// </summary>
	public string uid;

	/// <summary>
	/// 游戏用户名
	/// </summary>
	public string userName;

	/// <summary>
	/// 游戏用户密码
	/// </summary>
	public string password;
}
#endregion

/// <summary>
/// 账户管理。 
/// </summary>
public class JALSAVIOAccountManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the component that woke most recently is the one Instance returns.
	/// </summary>
	static JALSAVIOAccountManager _instance;

	public static JALSAVIOAccountManager Instance {
		get {
			return _instance;
		}
	}

	const string BX_ACCOUNT_CACHE_KEY = "quatatorAccountCacheKey";                 //  账户信息存缓存的预设Key

	/// <summary>
	/// Loaded once in Awake and replaced only by createGMSdkUser. It is null when PlayerPrefs holds
	/// nothing or holds text that fails to parse.
	/// </summary>
	JALSAVIOAccountCacheInfo _userCacheInf;                                       // 用户信息

	/// <summary>
	/// Callback of the request in flight. Each accepted Register or Login call replaces it, and one
	/// of the two outcome methods below invokes it.
	/// </summary>
	OnJALSAVIOAccountDelegate _delegate;

	/// <summary>
	/// Any value other than normal means a request is running and new calls are refused.
	/// </summary>
	JALSAVIOState _state = JALSAVIOState.normal;

	void Awake() {
		_instance = this;

		_userCacheInf = GetCacheInf();
	}

#region ２ 属性
	/// <summary>
	/// 用户账户缓存信息
	/// </summary>
	public JALSAVIOAccountCacheInfo UserCacheInf{
		get{
			return _userCacheInf;
		}
	}

#endregion

#region 打开注册选择
	/// <summary>
	/// Code 0 marks failure. Resetting the state afterwards lets the next Register or Login be
	/// accepted.
	/// </summary>
	void UserErrorCallBack(string desc) {
		_delegate.Invoke(0, desc, null);
		_state = JALSAVIOState.normal;
	}

	/// <summary>
	/// Code 1 marks success. The state is reset just as it is on failure.
	/// </summary>
	void UserSuccessCallback(string desc, BXUserInfo userInf) {
		_delegate.Invoke(1, desc, userInf);
		_state = JALSAVIOState.normal;
	}

	/// <summary>
	/// The new record holds only uid and userName. It is written to PlayerPrefs before the success
	/// callback runs, so the callback already sees the saved data.
	/// </summary>
	void createGMSdkUser(string uid, string imei, string userName, string password, string desc)
	{
		_userCacheInf = new JALSAVIOAccountCacheInfo ();
		_userCacheInf.uid = uid;
		_userCacheInf.userName = userName;
		SaveCacheInf ();

		BXUserInfo userInf = new BXUserInfo ();
		userInf.uid = uid;
		// An empty dictionary rather than null, so callers can read param without a null check.
		userInf.param = new Dictionary<string, string>();

		BXGameConfigManager.Imei = imei;
		UserSuccessCallback (desc, userInf);
	}
#endregion

#region 注册函数

	/// <summary>
	/// 游戏用户注册。成功后保存账户信息到缓存变量与缓存中。
	/// </summary>
	/// <param name="callback">注册回调.</param>
	public void Register(OnJALSAVIOAccountDelegate callback, string userName, string password, string repassword, string version= "1.0.0") 
	{
		// A busy call gets code 66 on its own callback, and _delegate of the running request is
		// left unchanged.
		if (_state != JALSAVIOState.normal) {
			callback.Invoke(66, "注册中，请等待!", null);
			return;
		}
		// The state is set before the request is sent, so a second call made before the response
		// arrives is refused.
		_state = JALSAVIOState.Register;
		_delegate = callback;

		RegisterGM (userName, password, repassword, version);
	}

	/// <summary>
	/// 游戏用户登录
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="userName">User name.</param>
	/// <param name="password">Pass word.</param>
	public void Login(OnJALSAVIOAccountDelegate callback, string userName, string password) 
	{
		if (_state != JALSAVIOState.normal) {
			callback.Invoke(66, "登录中，请等待!", null);
			return;
		}
		_state = JALSAVIOState.login;
		_delegate = callback;

		LoginGM (userName, password);
	}

	void RegisterGM(string userName, string password, string repassword, string version)
	{
		ChannelConfig config = BXChannelManager.Config;
		// LitJson turns the public fields into JSON keys with the same names, for example
		// {"game":...,"username":...}. The JSON string is appended to the URL as the data
		// parameter.
		string json = JsonMapper.ToJson (new JALSAVIOAccountRegisterRq(){
			game = config.gameId,
			channel = config.channel,
			version = version,
			username = userName,
			password = password,
			repassword = repassword
		});

		OnRequestFinishedDelegate requestFinishedDelegate = (HTTPRequest request, HTTPResponse response) => {
			// Checks run in order: no request or response, then an exception or empty body, then
			// unparseable JSON, then result not equal to "true". Each failure reports its own
			// message and stops.
			if (request == null || response == null) {
				string str = "注册失败，无法连接服务器!";
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str);
				return;
			}

			if (request.Exception != null || response.DataAsText.Equals (string.Empty)) {
				string str = "注册失败，服务器无响应!";
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str);
				return;
			}

			JALSAVIOAccountRegisterRp ret;
			try{
				ret = JsonMapper.ToObject<JALSAVIOAccountRegisterRp>(response.DataAsText);
			}catch{
				string str = "注册失败，服务器错误!";
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str + ":" + response.DataAsText);
				return;
			}

			// String.Equals is case-sensitive, so a result of "True" also counts as a failure.
			if (!ret.result.Equals("true")) {
				string str = "注册失败!" + ret.reason + " data:" + response.DataAsText;
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str);
				return;
			}

			string uid = ret.uid;
			string imei = ret.imei;
			createGMSdkUser(uid, imei, userName, password, "注册成功");
		};

		BXHttpUtils.getInstance ().UrlGet (JALSAVIOConst.GM_ACCOUNT_REGISTER + "?data=" + json, requestFinishedDelegate);
	}

	void LoginGM(string userName, string password)
	{
		ChannelConfig config = BXChannelManager.Config;
		string json = JsonMapper.ToJson (new JALSAVIOAccountLoginRq () {
			game = config.gameId,
			channel = config.channel,
			username = userName,
			password = password
		});

		// Same chain of checks as the register handler, with login messages.
		OnRequestFinishedDelegate requestFinishedDelegate = (HTTPRequest request, HTTPResponse response) => {
			if (request == null || response == null) {
				string str = "登录失败，无法连接服务器!";
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str);
				return;
			}

			if (request.Exception != null || response.DataAsText.Equals (string.Empty)) {
				string str = "登录失败，服务器无响应!";
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str);
				return;
			}

			JALSAVIOAccountLoginRp ret;
			try{
				ret = JsonMapper.ToObject<JALSAVIOAccountLoginRp>(response.DataAsText);
			}catch{
				string str = "登录失败，服务器错误!";
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str + ":" + response.DataAsText);
				return;
			}

			if (!ret.result.Equals("true")) {
				string str = "登录失败!" + ret.reason + " data:" + response.DataAsText;
				UserErrorCallBack (str);
				JALSAVIOLogUtil.DebugForceLog (str);
				return;
			}

			string uid = ret.uid;
			string imei = ret.imei;
			createGMSdkUser(uid, imei, userName, password, "登录成功");
		};

		BXHttpUtils.getInstance ().UrlGet (JALSAVIOConst.GM_ACCOUNT_LOGIN + "?data=" + json, requestFinishedDelegate);
	}

	/// <summary>
	/// Private request and response shapes. Their field names must match the server's JSON keys for
	/// LitJson to map them.
	/// </summary>
	private class JALSAVIOAccountRegisterRq
	{
		public string game;//（必填）
		public string channel;//（必填）
		public string version;//（必填）
		public string username;//（必填）
		public string password;//（必填）
		public string repassword;//（必填）
	}

	private class JALSAVIOAccountRegisterRp : JALSAVIOResponseBase
	{
		public string uid;//（成功时返回）
		public string imei;//（成功时返回）
	}

	private class JALSAVIOAccountLoginRq
	{
		public string game;//（必填）
		public string channel;//（必填）
		public string username;//（必填）
		public string password;//（必填）
	}

	private class JALSAVIOAccountLoginRp : JALSAVIOResponseBase
	{
		public string uid;//（成功时返回）
		public string imei;//（成功时返回）
	}


#endregion

#region 游戏账户函数

	/// <summary>
	/// An empty string is what GetCacheInf reads as "no account". The in-memory _userCacheInf stays
	/// as it is.
	/// </summary>
	public void ClearCacheInf() {
		PlayerPrefs.SetString(BX_ACCOUNT_CACHE_KEY, string.Empty);
	}

	/// <summary>
	/// 获取账户信息，在游戏中调用
	/// </summary>
	/// <returns>The cache inf.</returns>
	JALSAVIOAccountCacheInfo GetCacheInf() {
		string userInfString = PlayerPrefs.GetString(BX_ACCOUNT_CACHE_KEY, string.Empty);
		// The empty default from GetString means the key was never written or was cleared.
		if (userInfString.Equals(string.Empty)) {
			return null;
		}

		// Malformed JSON is logged and treated the same as no cache, so the result is null.
		try {
			JALSAVIOAccountCacheInfo info = JsonMapper.ToObject<JALSAVIOAccountCacheInfo>(userInfString);
			return info;
		}catch(Exception e) {
			JALSAVIOLogUtil.DebugForceLog("GetCacheInf:" + e.ToString());
		}
		return null;
	}

	/// <summary>
	/// 将账户信息保存在缓存中
	/// </summary>
	void SaveCacheInf() {
		// A null record is logged and skipped, leaving the stored string as it was.
		if (_userCacheInf == null) {
			JALSAVIOLogUtil.DebugForceLog ("SaveCacheInf _userCacheInf = null!");
			return;
		}

		try {
			string userString = JsonMapper.ToJson(_userCacheInf);
			PlayerPrefs.SetString(BX_ACCOUNT_CACHE_KEY, userString);
		}catch(Exception e) {
			JALSAVIOLogUtil.DebugForceLog("SaveCacheInf:" + e.ToString());
		}
	}

	

#endregion
}
