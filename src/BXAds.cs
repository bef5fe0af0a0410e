/*
 * Chooses and plays ads through named SDK handlers, and counts each handler's successful rewarded
 * plays across sessions. Awake restores the counters from PlayerPrefs or creates one per known
 * handler. It also subscribes to the show and prepare notifications and registers the weighted
 * handler list. GetReadyAD sends a prepare query to each registered handler still under its play
 * cap, then reports the first handler that answers ready, or an empty name when all fail.
 * PlayAwardVideo or PlayVideo shows a handler, and NotifAdShowResult counts rewarded successes,
 * saves them and returns the result. A shared state flag turns away new queries or plays until the
 * pending one is answered.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

/**
 * AD handler 权重类
 */ 
public class HanderNameWeight  {
	public string handlerName;
	public int weight;

	public HanderNameWeight(string name,int _weigth) {
		weight = _weigth;
		handlerName = name;
	}
}

/**
 * 广告管理类
 */
public class BXAds : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so Instance is null until this component has awoken, and a later instance
	/// replaces an earlier one.
	/// </summary>
	private static BXAds _instance;

	//AD 方法命名
	public const string AD_METHODNAME_SHOWAD = "ShowAD";//显示广告方法
	public const string AD_METHODNAME_ISPREPARE = "IsPrepare";//检查广告是否准备好了
	public const string AD_METHODNAME_BANNER_DESTROY = "HideBanner";//销毁banner
	public const string ANDROID_AD_SPLASH = "ad_splash";
	public const string ANDROID_AD_INTERSTITIAL = "ad_interstitial";
	public const string ANDROID_AD_BANNER = "ad_banner";
	//AD SDK Handler类型
	public const string AD_HANDER_UNITY = "Unity";//unity handler
	public const string AD_HANDER_VUNGLE = "Vungle";//vungle handler
	public const string AD_HANDER_APPLOVIN = "Applovin";//Applovin handler
	public const string AD_HANDER_MINTEGRAL = "Mintegral";//Mintegral（原名Mobvista）handler
	public const string AD_HANDER_ADMOB = "AdMob";
	public const string AD_HANDER_OPPOAD = "bxOppoAd";//Oppo 手机广告

	//广告存储key
	private const string AD_SAVE = "ad_save_1";

	/**
	 * AD handler的播放统计状态
	 */
	private class ADHandler
	{
		public int playCount;
		public string handlerName;
		public int playCountMax = 4;
	}
	/// <summary>
	/// Loaded or created in Awake; GetHandlerState adds any missing name on demand.
	/// </summary>
	private Dictionary<string, ADHandler> _adHandlerState;//手机中保存的Handler状态集合
	/// <summary>
	/// Callback for the current GetReadyAD query; it receives the ready handler's name, or empty
	/// when none is ready.
	/// </summary>
	private System.Action<string> _getReadyAdResultAction;
	/// <summary>
	/// Callback for the current show request. Each play call and setResultAction replace it, and
	/// NotifAdShowResult invokes it with the SDK result type and an empty message.
	/// </summary>
	private System.Action<int, string> _isShowResultAction;
	/// <summary>
	/// Handlers that GetReadyAD queries, kept in weight order; Awake registers one, with weight 1.
	/// </summary>
	private List<HanderNameWeight> _registerHander = new List<HanderNameWeight>();

	public static BXAds Instance { get { return _instance; } }
	public void setResultAction(System.Action<int,string> action)
	{
		_isShowResultAction = action;
	}
	/// <summary>
	/// 从手里进行加载
	/// </summary>
	private void Awake()
	{

		_instance = this;
		// When no saved state loads, a counter is created for every known handler and saved right
		// away, so the next launch loads instead.
		if (!Load())
		{
			_adHandlerState = new Dictionary<string, ADHandler>();
			AddHandlerState(AD_HANDER_UNITY);
			AddHandlerState(AD_HANDER_VUNGLE);
			AddHandlerState(AD_HANDER_APPLOVIN);
			AddHandlerState(AD_HANDER_MINTEGRAL);
			AddHandlerState(AD_HANDER_ADMOB);
			AddHandlerState(AD_HANDER_OPPOAD);

			Save();
		}
		// Show and prepare results arrive later as notifications and are routed to the two
		// handlers below.
		NotificationCenter.DefaultCenter().AddObserver(this, NotifAdShowResult, BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_AD_SHOW);//广告播放的消息通知
		NotificationCenter.DefaultCenter().AddObserver(this, NotifPrepareResult, BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_AD_PREPARE);//广告是否准备好的消息通知

		// GetReadyAD queries only this handler. The other handlers keep counters but are queried
		// only if they are added to this list.
		_registerHander.Add (new HanderNameWeight(AD_HANDER_OPPOAD,1));
	}

	/// <summary>
	/// Throttle flag. It is processed while a prepare query or a show is outstanding. Until a
	/// result notification resets it to normal, new requests are answered at once with an empty
	/// name or with UNIFIED_PROCESSED.
	/// </summary>
	private BXSDKADState _sdkAdState = BXSDKADState.normal;
	public void NotifAdShowResult(Notification notify) {
		BXNotifyDataBean dataBeage = (BXNotifyDataBean)notify.Object;
		Dictionary<string,string> param = dataBeage.param;
		// The handler name comes from the notification params. A missing key yields empty, which
		// GetHandlerState would add as a new counter.
		string handlerName = JALSAVIOTools.GetDicString (param, BXNotifyConfig.BX_INF_HANDLER_NAME);
		// The count rises only for a successful rewarded play (PlayAwardVideo, which clears
		// isForcePlayVideo), followed by a save. Example: playCount 3 with max 4 becomes 4 on
		// success, and the handler then drops out of non-forced GetReadyAD queries.
		if (dataBeage.type == BXNotifyConfig.UNIFIED_SUCCESS && !isForcePlayVideo) {//如果播放成功
			ADHandler curHandler = GetHandlerState (handlerName);
			curHandler.playCount++;//记录播放次数加一
			Save ();
		}
		// Every result, success or not, frees the throttle and forwards its type to the show
		// callback.
		_sdkAdState = BXSDKADState.normal;
		_isShowResultAction.Invoke (dataBeage.type,string.Empty);
	}


	/// <summary>
	/// Handlers still waiting for a prepare answer in the current GetReadyAD query; an empty set
	/// means no query is pending.
	/// </summary>
	Dictionary<string,ADHandler> _checkAdPrepare = new Dictionary<string, ADHandler>();
	public void NotifPrepareResult(Notification notify) {
		// Replies that arrive after the query has resolved, and the set has been cleared, are
		// ignored.
		if (_checkAdPrepare.Count == 0) {
			return;
		}
		BXNotifyDataBean dataBeage = (BXNotifyDataBean)notify.Object;
		Dictionary<string,string> param = dataBeage.param;
		string handlerName = JALSAVIOTools.GetDicString (param, BXNotifyConfig.BX_INF_HANDLER_NAME);
		// The first handler to report ready wins: the callback gets its name, and the set is
		// cleared so later replies are dropped.
		if (dataBeage.type == BXNotifyConfig.UNIFIED_SUCCESS) {//如果准备好了
			_sdkAdState = BXSDKADState.normal;
			ADHandler curHandler = GetHandlerState (handlerName);
			_getReadyAdResultAction.Invoke(handlerName);
			_checkAdPrepare.Clear ();
		} else {
			// A failing handler is removed, and when the last pending one fails the query resolves
			// with an empty name. Example: with {A,B} pending, A failing leaves {B}; B failing
			// empties the set and the callback gets empty.
			_checkAdPrepare.Remove (handlerName);
			if (_checkAdPrepare.Count == 0) {
				_sdkAdState = BXSDKADState.normal;
				_getReadyAdResultAction.Invoke (string.Empty);
			}
		}

	}



	/// <summary>
	/// 添加handler的播放条件状态
	/// </summary>
	/// <returns>The handler state.</returns>
	/// <param name="handerName">Hander name.</param>
	private ADHandler AddHandlerState(string handerName)
	{
		// Dictionary.Add throws on a duplicate name. Awake adds distinct constants to a fresh
		// dictionary, and GetHandlerState calls this only after a failed lookup.
		ADHandler adHandler = new ADHandler();
		adHandler.handlerName = handerName;
		_adHandlerState.Add(handerName, adHandler);
		return adHandler;
	}

	/// <summary>
	/// 查找handler的播放条件状态
	/// </summary>
	/// <returns>The handler state.</returns>
	/// <param name="handerName">Hander name.</param>
	private ADHandler GetHandlerState(string handerName)
	{
		// The lookup never fails. An unknown name gets a new counter with the default cap, held in
		// memory until the next Save.
		ADHandler obj = null;
		if (!_adHandlerState.TryGetValue(handerName, out obj))
		{
			obj = AddHandlerState(handerName);
		}
		return obj;
	}

	/// <summary>
	/// 从手机cache中读取存储的hander
	/// </summary>
	/// <returns><c>true</c>, if was loaded, <c>false</c> otherwise.</returns>
	private bool Load()
	{
		// A missing key returns empty, which means nothing has been saved yet.
		string data = PlayerPrefs.GetString(AD_SAVE, string.Empty);
		if (data.Equals(string.Empty))
		{
			return false;
		}
		try
		{
			// Replaces the whole dictionary with the saved counters. Malformed JSON is logged and
			// reported as not loaded, so Awake creates new counters and overwrites it.
			_adHandlerState = JsonMapper.ToObject<Dictionary<string, ADHandler>>(data);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError(e.ToString());
		}
		return false;
	}

	/// <summary>
	/// s 存储到手机缓存中
	/// </summary>
	private void Save()
	{
		// Serializes every counter, caps included. PlayerPrefs may hold the write in memory until
		// PlayerPrefs.Save is called or the application quits.
		string saveStr = JsonMapper.ToJson(_adHandlerState);
		PlayerPrefs.SetString(AD_SAVE, saveStr);
	}

	/// <summary>
	/// 调用sdk的方法  
	/// </summary>
	/// <param name="handlerName"></param>
	/// <param name="methodName"></param>
	/// <param name="param"></param>
	private void CallADSDK(string handlerName, string methodName, string param){
		// Passes the handler, method name and parameter string to the SDK bridge; results come
		// back through the notifications observed in Awake.
		string _param = param;
		JALSAVIOManager.NotifySdkUnified (handlerName, methodName, _param);
	}

	/// <summary>
	/// 展示广告
	/// </summary>
	/// <param name="handlerName">具体的广告处理</param>
	/// <param name="androidAdType">Android ad type. 安卓手机广告需要</param>
	private void CallADShow(string handlerName, string androidAdType="")
	{
		// androidAdType is sent as the method parameter; PlayBanner sends a JSON layout string
		// through the same slot.
		CallADSDK (handlerName, AD_METHODNAME_SHOWAD, androidAdType);
	}
	/// <summary>
	/// 检查广告是否可用
	/// </summary>
	/// <param name="handlerName">具体的广告处理</param>
	/// <param name="androidAdType">Android ad type. 安卓手机广告需要</param>
	private void CallCheckPrepare(string handlerName,string androidAdType="")
	{
		CallADSDK(handlerName, AD_METHODNAME_ISPREPARE, androidAdType);
	}
	/// <summary>
	/// 销毁banner
	/// </summary>
	public void DestroyBanner(){
		// Sends the hide call to two fixed handlers, whichever one showed the banner.
		CallADSDK(AD_HANDER_ADMOB,AD_METHODNAME_BANNER_DESTROY, string.Empty);
		CallADSDK(AD_HANDER_APPLOVIN, AD_METHODNAME_BANNER_DESTROY, string.Empty);
	}

	/// <summary>
	/// 设置处理者的权重
	/// </summary>
	/// <param name="handlerName">Hander name.</param>
	/// <param name="weigth">Weigth.</param>
	public void SetHandlerWeight(string handlerName, int weigth) {
		// A weight of -1 changes nothing and skips the sort. Any other weight is set on every
		// entry with the given name, and the list is re-sorted. Names that are not registered are
		// not added.
		foreach (HanderNameWeight weightS in _registerHander) {
			if (weightS.handlerName.Equals (handlerName)&&weigth!=-1) {
				weightS.weight = weigth;
			}
		}
		if (weigth != -1) {
            // Ascending order puts lower weights first. List.Sort is not stable, so entries with
            // equal weights may swap places.
            _registerHander.Sort((HanderNameWeight x, HanderNameWeight y) => { return x.weight.CompareTo(y.weight); });
		}
	}
	/// <summary>
	/// 设置最大播放次数
	/// </summary>
	/// <param name="handlerName">Hander name.</param>
	/// <param name="max">Max.</param>
	public void SetADPlayMax(string handlerName, int max)
	{
		// Changes the cap in memory only; it reaches PlayerPrefs on the next Save, which follows a
		// counted play.
		ADHandler state = GetHandlerState(handlerName);
		state.playCountMax = max;
	}

	/// <summary>
	/// 设置已经播放的次数
	/// </summary>
	/// <param name="handlerName">Hander name.</param>
	/// <param name="count">Count.</param>
	public void SetAdPlayCount(string handlerName, int count)
	{
		// Overwrites the count in memory; like the cap, it is saved only on the next Save.
		ADHandler state = GetHandlerState(handlerName);
		state.playCount = count;
	}

	public int AdPlayCount(string handlerName)
	{
		// An unknown name is created with a count of 0 and returns that.
		ADHandler state = GetHandlerState(handlerName);
		return state.playCount;
	}
		

	/// <summary>
	/// 展示banner 没有聚合的handler
	/// </summary>
	/// <param name="json">Json String 
	/// banner:  {'width':width, 'height':height, 'position':position}  width为宽度、height为高度、position为banner的位置 位置为Applovin的Banner，类型为： 
	/// TopLeft(10),TopCenter(11),TopRight(12),Centered(0),CenterLeft(4),CenterRight(5),BottomLeft(6),BottomCenter(7),BottomRight(8)
	/// inter: {'cache':true, 'type':'iv', 'delay':'0'}：cache表示是否缓存广告  type为广告类型（iv为插屏视频、v为视频）、delay为延迟时间（单位为秒）; </param>
	public void PlayBanner(string json){
		// Always targets one fixed handler and skips GetReadyAD and the throttle flag.
		CallADShow (AD_HANDER_OPPOAD, json);
	}
	/// <summary>
	/// 播放互动
	/// </summary>
	/// <param name="handler">Handler.</param>
	/// <param name="json">Json.</param>
	public void PlayBannerOrInterstitial(string handler,string json){
		// Same as PlayBanner, except the caller picks the handler.
		CallADShow (handler, json);
	}

	/// <summary>
	/// 检查订单最大播放次数，获取所有广告的准备情况
	/// </summary>
	public void GetReadyAD(System.Action<string> action,bool isForce, string androidAdType=""){
		//防止节流(没有从回调接口发送消息给程序回来的时候，再请求检查则返回false)
		if (_sdkAdState == BXSDKADState.processed)
		{
			// While any query or show is pending, the caller gets an empty name immediately
			// instead of having the request queued.
			Debug.Log ("GetReadyAD 正在查询");
			action.Invoke(string.Empty);
			return;
		}
		// Marked busy before any query is sent. NotifPrepareResult or the no-handler branch below
		// clears it.
		_sdkAdState = BXSDKADState.processed;
		_checkAdPrepare.Clear ();
		//将满足条件的广告handler 放入CheckPrepare集合中
		List<ADHandler> tmpHandlerList = new List<ADHandler>();
		for (int i = 0; i < _registerHander.Count; i++) {
			string name = _registerHander[i].handlerName;
			ADHandler adHandler = GetHandlerState(name);
			Debug.Log ("_registerHander " +adHandler + "payCount =" + adHandler.playCount + " | max=" + adHandler.playCountMax);
			// isForce ignores the cap. Example: a handler with count 4 and max 4 is skipped unless
			// isForce is true.
			if (isForce || adHandler.playCount < adHandler.playCountMax)
			{//满足播放条件
				_checkAdPrepare.Add (name, adHandler);
				tmpHandlerList.Add (adHandler);
			}
		}

		// With no eligible handler, the flag is freed and empty is reported synchronously.
		if (tmpHandlerList.Count == 0)
		{
			Debug.Log ("GetReadyAD 没有可用的handler");
			_sdkAdState = BXSDKADState.normal;
			action.Invoke (string.Empty);
			_checkAdPrepare.Clear ();
			return;
		}

		for (int i = 0; i < tmpHandlerList.Count; i++)
		{
			ADHandler target = tmpHandlerList[i];
			// One prepare query goes to each eligible handler, in weight order.
			CallCheckPrepare(target.handlerName, androidAdType);
		}



		tmpHandlerList.Clear();

		// NotifPrepareResult reports the outcome through this field.
		_getReadyAdResultAction =  action;
	}


	/// <summary>
	/// 播放奖励视频 并给奖励
	/// </summary>
	/// <param name="prepareHanderName">Prepared handler name.</param>
	public void PlayAwardVideo(string prepareHanderName, System.Action<int, string> action, string androidAdType="")
	{
		// While another request is pending, the call is refused with UNIFIED_PROCESSED and a busy
		// message.
		if (_sdkAdState != BXSDKADState.normal)
		{
			action.Invoke(BXNotifyConfig.UNIFIED_PROCESSED, "正在播放");
			return;
		}
		// False marks this as a rewarded play, so a success raises the handler's count.
		isForcePlayVideo = false;

		_sdkAdState = BXSDKADState.processed;
		_isShowResultAction = action;

		ADHandler prepareAdHandler = GetHandlerState(prepareHanderName);

		CallADShow (prepareHanderName, androidAdType);

	}

	private bool isForcePlayVideo;
	/// <summary>
	/// 播放奖励视频 不管奖励
	/// </summary>
	/// <param name="prepareHanderName">Prepared handler name.</param>
	public void PlayVideo(string prepareHanderName, System.Action<int,string> action, string androidAdType="")
	{
		if (_sdkAdState != BXSDKADState.normal)
		{
			action.Invoke(BXNotifyConfig.UNIFIED_PROCESSED, "正在播放");
			return;
		}
		// True marks the play as uncounted, so a success leaves playCount unchanged.
		isForcePlayVideo = true;
		_sdkAdState = BXSDKADState.processed;
		_isShowResultAction = action;

		ADHandler prepareAdHandler = GetHandlerState(prepareHanderName);
		CallADShow (prepareHanderName, androidAdType);
	}

	/// <summary>
	/// 是否可以播放的Count  
	/// </summary>
	/// <returns></returns>
	public bool IsVideoCountMax(){
		// Returns true only when every stored handler, registered or not, has reached its cap, and
		// false as soon as one is below it. An empty dictionary gives true.
		var it = _adHandlerState.Values.GetEnumerator ();
		while(it.MoveNext()){
			ADHandler state = it.Current;
			if (state.playCount < state.playCountMax) {
				return false;
			}
		}
		return true;
	}
}
