/*
 * Runs in-app payments as a single-operation state machine. PayItem, CheckOrderLeak,
 * RestorePurchase and the monthly-consumption calls each refuse to start unless _state is normal,
 * and then move it through check, order and pay. Online purchases first get an order number from
 * the pay server in GetOrderInfo and then hand a JSON BXPayData to the channel SDK. Offline
 * purchases make a local order number and also save the order in PlayerPrefs. The SDK answers
 * through notifications registered in Awake, whose handlers turn a numeric result type into
 * success, failure or cancel callbacks. Pay callbacks go through RunCallBack, which delivers them
 * after half a second and, except for the busy code 66, clears the callback and the order cache
 * and returns _state to normal.
 */
using BestHTTP;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pay result callback: type 1 is success, 0 is failure, 2 is cancel, and 66 means an operation is
/// already running; desc is a message for display.
/// </summary>
public delegate void OnJALSAVIOPayDelegate (string payName, int type, string desc);

/// <summary>
/// Type 1 comes with the matched item keys, 0 with a null list when the reply lacks product ids,
/// and 66 while another operation runs.
/// </summary>
public delegate void OnRestorePurchaseDelegate(int type, List<string> list, string desc);

public class JALSAVIOPayManager : MonoBehaviour
{
	/// <summary>
	/// return_code the order server sends for a valid order; any other code, including
	/// ORDER_TYPE_SYSTEM_ERROR made locally, fails the purchase.
	/// </summary>
	public const string ORDER_TYPE_SUCCESS = "0";
	public const string ORDER_TYPE_SYSTEM_ERROR = "1";
	/// <summary>
	/// A uid equal to this selects the offline purchase path in PayItem.
	/// </summary>
	public const string NotNetwork = "NotNetwork";
    /// <summary>
    /// PlayerPrefs key holding a JSON list of BXPayData for saved orders awaiting a result.
    /// </summary>
    public const string PAY_DATA = "PayData";

    private static JALSAVIOPayManager _instance = null;
    public static JALSAVIOPayManager Instance { get { return _instance; } }
	private BXPayConfig payConfig = new BXPayConfig();

	public BXPayConfig PayConfig { get { return payConfig; } }
    
    /// <summary>
    /// Order number and uid of the current purchase, read by GmPayResult when reporting;
    /// RunCallBack clears it once a final result is delivered.
    /// </summary>
    private JALSAVIOPayManager.OrderResultTemp _orderResultTemp = null;

	/// <summary>
	/// Callback of the operation in progress; RunCallBack calls it, so it must be set before any
	/// result is delivered.
	/// </summary>
	private OnJALSAVIOPayDelegate _callback = null;

	private JALSAVIOState _state = JALSAVIOState.normal;

	public JALSAVIOState State { get{ return _state; } set{ _state = value; } }

    /// <summary>
    /// Cost, uid and order parameters kept by CheckMonthlyConsumption so that a later type-2 reply
    /// can place the order with them.
    /// </summary>
    private BXMonthlyConsumptionParam _monthlyConsumptionParm = null;


    private OnRestorePurchaseDelegate _restorePurchase;

    void Awake()
    {
        _instance = this;
		// Each notification name goes to one handler, and each handler casts the notification
		// object to BXNotifyDataBean.
		JALSAVIOTools.AddObserver (this, NotifyResult, "1002");
        JALSAVIOTools.AddObserver(this, NotifyActivityGameResult, "11001");
		JALSAVIOTools.AddObserver (this, CheckOrderLeakResult, "1102");
        JALSAVIOTools.AddObserver(this, NotifRestorePurchase, "1103");
	}

    /// <summary>
    /// Returns null, with an error log, when the config is not loaded or has no item of that name.
    /// </summary>
    public BXPayItemData GetPayItemData(string payName)
	{
        BXPayItemData data = payConfig.GetItemData(payName);
		if (data == null) {
			Debug.LogError ("GetPayItemData null :" + payName);
		}
		return data;
	}

    /// <summary>
    /// Reads one custom field of an item and returns an empty string when the item, its custom map
    /// or the key is missing; the price callers turn that empty string into "0".
    /// </summary>
    string GetItemDataCustom(string payName, string key)
    {
        BXPayItemData data = GetPayItemData(payName);
        if (data == null || data.custom == null)
        {
            Debug.LogError("GetItemDataCustom null :" + payName);
            return string.Empty;
        }
        if (!data.custom.ContainsKey(key))
        {
            Debug.LogError("GetItemDataCustom data.custom Value Null :" + payName + " key:" + key);
            return string.Empty;
        }
        return data.custom[key];
    }

	/// <summary>
	/// Only records the callback and enters the check state; the product list arrives later through
	/// NotifRestorePurchase.
	/// </summary>
	public void RestorePurchase(OnRestorePurchaseDelegate callback)
    {
        if (_state != JALSAVIOState.normal)
		{
            _restorePurchase(66, null, "查询中..");
			return;
		}
        _restorePurchase = callback;
        _state = JALSAVIOState.check;
    }

	void NotifRestorePurchase(Notification notify)
	{
        string productIds_key = "productIds";
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = bean.param;
        string desc = JALSAVIOTools.GetDicString(param, productIds_key);

        if (!param.ContainsKey(productIds_key))
        {
            // State returns to normal before the callback runs, so a callback that starts another
            // operation is not refused.
            _state = JALSAVIOState.normal;
            _restorePurchase(0, null, "回调未找到 productIds");
            return;
        }
        string productIds = param[productIds_key];
        // productIds is a JSON array of channel product ids, and each config item whose payId
        // equals one of them adds its item key; for example ids ["p1"] and items {gem: payId p1}
        // give ["gem"].
        List<string> idsList = JsonMapper.ToObject<List<string>>(productIds);

        List<string> resultList = new List<string>();
        // Without the pay config no channel product maps to an item.
        if (payConfig.Config != null)
        {
            foreach(string key in payConfig.Config.items.Keys){
                BXPayItemData data = payConfig.Config.items[key];
                string payId = data.payId;
                foreach (string id in idsList)
                {
                    if (payId.Equals(id))
                    {
                        resultList.Add(key);
                    }
                }
            }
        }
        _state = JALSAVIOState.normal;
        _restorePurchase(1, resultList, string.Empty);
	}

    /// <summary>
    /// Handles replies to the monthly-consumption check: type 1 counts as paid, type 2 goes on to
    /// place an order, and any other type fails.
    /// </summary>
    void NotifyActivityGameResult(Notification notify)
    {
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        //降低耦合度
        Dictionary<string, string> param = bean.param;
        string desc = JALSAVIOTools.GetDicString(param, "desc");
        if (!param.ContainsKey("payName"))
        {
            PayFailCallback("null", desc);
            return;
        }
        string payName = param["payName"];

        switch (bean.type)
        {
            case 1:
                PaySuccessCallback(payName, desc);
                break;
            case 2:
                // OrderMonthlyConsumption refuses to start unless the state is normal, so the
                // check state is cleared first; its parameters come from the preceding
                // CheckMonthlyConsumption call, which must have set _monthlyConsumptionParm.
                _state = JALSAVIOState.normal;
                OrderMonthlyConsumption(_callback, _monthlyConsumptionParm.uid, payName, _monthlyConsumptionParm.orderParam, _monthlyConsumptionParm.cost);
                break;
            default:
                PayFailCallback(payName, desc);
                break;
        }
    }

    void NotifyResult(Notification notify){
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        // CheckOrderLeakResult uses the same coroutine path.
        StartCoroutine(DelayNotifyResult(bean));
    }

    IEnumerator DelayNotifyResult(BXNotifyDataBean bean)
	{
        //降低耦合度
        Dictionary<string,string> param = bean.param;
        string desc = JALSAVIOTools.GetDicString (param, "desc");
        if (!param.ContainsKey ("payName")) {
            PayFailCallback("null",desc);
            yield break;
        }
        string payName = param["payName"];
			
		// Type 1 succeeds, 0 and 99 fail, and 2 cancels; any other type gives no callback, but the
		// saved order is still removed and the result reported.
		switch (bean.type) {
		case 1:
                PaySuccessCallback(payName, desc);
			break;
		case 0:
            PayFailCallback(payName, desc);
			break;
		case 2:
                PayCancelCallback(payName, desc);
			break;
        case 99:
                PayFailCallback(payName,desc);
            break;
           
		}
        // The callbacks above only start coroutines that wait 0.5 s, so the report below still
        // sees _orderResultTemp before RunCallBack clears it.
        AndroidRemoveOrderData(payName);
        ReportPayResult(bean.type, payName);
    }

	/// <summary>
	/// Sends the result type, the configured price and the cached order number to
	/// BXStatisticsManage; it needs _orderResultTemp with a result set.
	/// </summary>
	void GmPayResult(int type, string payName){
		BXPayItemData data = GetPayItemData (payName);
		if (data == null) {
			return;
		}
        UnityEngine.Debug.LogError("Start GmPayResult  1");
        string cost = JALSAVIOTools.GetDicString(data.custom,"price");
        BXStatisticsManage.Instance.PayData (type, payName, cost, _orderResultTemp.result.gd_order_no, string.Empty);
        UnityEngine.Debug.LogError("Start GmPayResult  2");
    }

	void UmPayResult(string payName)
	{
		BXPayItemData data = GetPayItemData (payName);
		if (data == null) {
			return;
		}
		// The price is read as an int from the item's custom map and passed as both amount
		// arguments.
		int cost = JALSAVIOTools.GetDicInt (data.custom,"price");
		BXUmGameSdk.Pay (cost, Umeng.GA.PaySource.移动, payName,1,cost);
	}

	/// <summary>
	/// Only logs the cached order and whether the channel config is loaded; type is not read.
	/// </summary>
	void BXPayResult(int type)
	{

		ChannelConfig config = BXChannelManager.Config;
        if (_orderResultTemp == null)
        {
            UnityEngine.Debug.LogError("Start BXPayResult  _orderResultTemp null");
        }
        else if (_orderResultTemp.result == null)
        {
            UnityEngine.Debug.LogError("Start BXPayResult  _orderResultTemp.result null");
        }
        else
        {
            UnityEngine.Debug.LogError("Start BXPayResult  _orderResultTemp : uid|" + _orderResultTemp.uid + "|order:" + _orderResultTemp.result.gd_order_no);
        }
		if (config == null) {
            UnityEngine.Debug.LogError("Start BXPayResult null");
		}

	}

	/// <summary>
	/// Every result is reported to statistics, and only successes (type 1) also go to BXUmGameSdk;
	/// nothing is reported without a channel config.
	/// </summary>
	void ReportPayResult(int type, string payName)
	{
		ChannelConfig config = BXChannelManager.Config;
		if (config == null) {
			Debug.LogError ("GetOrderInfo: 渠道配置文件错误!");
			return;
		}
		if (type == 1) {
			UmPayResult (payName);
		}
		GmPayResult (type, payName);
	}

    void PayFailCallback(string payName,string desc){
        StartCoroutine(RunCallBack(payName, 0, desc));
    }
    /// <summary>
    /// Code 66 tells the caller an operation is already running; the message goes to _callback, and
    /// RunCallBack keeps the state and callback of the running operation.
    /// </summary>
    void PayProcessed(string payName,string desc)
    {
        StartCoroutine(RunCallBack(payName, 66, desc));
    }
    void PaySuccessCallback(string payName, string desc)
    {
        // An empty desc becomes a default success text.
        StartCoroutine(RunCallBack(payName, 1, desc.Equals(string.Empty)?"支付成功":desc));
    }

    void PayCancelCallback(string payName, string desc)
    {
        StartCoroutine(RunCallBack(payName, 2, desc.Equals(string.Empty) ? "取消支付" : desc));
    }
    /// <summary>
    /// Waits 0.5 s and then calls _callback; for every code except 66 it clears the callback and
    /// order cache and frees the state so a new operation can start.
    /// </summary>
    IEnumerator RunCallBack(string payName,int type,string desc)
    {
        yield return new WaitForSeconds(0.5f);
        _callback(payName, type, desc);
        if (type != 66)
        {
            _callback = null;
            _orderResultTemp = null;
            _state = JALSAVIOState.normal;
        }
    }

	/// <summary>
	/// Starts a purchase; a non-zero piece sets the price, otherwise the item's custom price is
	/// used, so piece 6 gives "6", piece 0 with price "12" gives "12", and a missing price gives
	/// "0".
	/// </summary>
	public void PayItem(OnJALSAVIOPayDelegate callback, string uid, string payName
        , Dictionary<string,string> orderParam = null, float piece = 0)
	{
		if (_state != JALSAVIOState.normal) {
			//正在支付
            PayProcessed(payName, "支付中，请等待!");
			return;
		}
		// State and callback are set before the config check, so a config failure still reaches
		// this callback and RunCallBack resets the state.
		_state = JALSAVIOState.order;
		_callback = callback;
        BXPayItemData payData = GetPayItemData(payName);
        if (payData == null) {
			PayFailCallback (payName, "配置文件错误!");
			Debug.LogError ("orderHttpCallback:配置文件错误!");
			return;
		}
        string cost = "" + piece;
        if (piece == 0)
        {
            cost = GetItemDataCustom(payName, "price");
            cost = cost.Equals(string.Empty) ? "0" : cost;
        }

		// Offline path: there is no server order; a local order number is made, the order is saved
		// in PlayerPrefs so AndroidCheckOrderLeak can query it later, and the SDK is asked to pay
		// at once.
		if (uid.Equals (NotNetwork)) {
			//无网络支付
			BXPayData data = new BXPayData ();
			data.payName = payName;
			// The order number joins CurrentMs() with a random value in [100000, 200000), then "_"
			// and a random value in [300001, 400000), since Unity's integer Random.Range excludes
			// the maximum.
			data.order = data.order=BXDateUtil.CurrentMs () + UnityEngine.Random.Range (100000,200000) + "_" + UnityEngine.Random.Range (300001,400000);
			data.itemData = payData;
			string orderResult = JsonMapper.ToJson (data);
			OrderResultTemp tmp = new OrderResultTemp ();
			tmp.uid = uid;
			JALSAVIOPayManager.BXOrderResult result = new JALSAVIOPayManager.BXOrderResult ();
			result.gd_order_no = data.order;
			tmp.result = result;
			// Cached so GmPayResult can report this local order number.
			_orderResultTemp = tmp;
			AndroidSaveOrderData (data);
			JALSAVIOManager.NotifyChannelSdk ("pay",orderResult);
			_state = JALSAVIOState.pay;
            BXStatisticsManage.Instance.BeginPay(payName, cost, string.Empty);
        } else {
			// Runs when GetOrderInfo finishes, also for its locally built errors; a code other
			// than success ends the purchase with the server's or the local message.
			Action<BXOrderResult> orderResult = delegate (JALSAVIOPayManager.BXOrderResult result) {
				//订单返回
				//判断 返回的订单正确性与否
				if (!result.return_code.Equals (ORDER_TYPE_SUCCESS)) {
					//订单错误（这些都属于开发情况 不是简单的支付失败）
                    PayFailCallback(payName, result.return_message);
                    return;
				}

				//订单OK可以支付了，保存成功订单的数据
				BXPayData data = new BXPayData ();
				data.payName = payName;
				data.order = result.gd_order_no;
				data.itemData = payData;
				string orderResultData = JsonMapper.ToJson (data);
				//向渠道发起支付请求
				JALSAVIOManager.NotifyChannelSdk ("pay",orderResultData);
				// In the pay state the order exists and the channel result is awaited through the
				// notification handlers.
				_state = JALSAVIOState.pay;
			};
            GetOrderInfo(orderResult, uid, payName, cost, orderParam);
		}
	}

	/// <summary>
	/// Enters the check state and at once reports a cancel with the default text, so RunCallBack
	/// returns the state to normal after 0.5 s; results of earlier orders arrive through
	/// CheckOrderLeakResult.
	/// </summary>
	public void CheckOrderLeak(OnJALSAVIOPayDelegate callback)
	{
		if (_state != JALSAVIOState.normal) {
			//正在支付
            PayProcessed (string.Empty,"漏单已经在查询中，请等待!");
			return;
		}
		_state = JALSAVIOState.check;
		_callback = callback;
		PayCancelCallback (string.Empty, string.Empty);
	}


	public void CheckOrderLeakResult(Notification notify){
		BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        StartCoroutine(DelayNotifyResult(bean));
	}

	/// <summary>
	/// Appends to the saved list; when the key is missing, the default is an empty JSON list, so
	/// the first save starts a new list.
	/// </summary>
	public void AndroidSaveOrderData(BXPayData data){
        List<BXPayData> temp = new List<BXPayData>();
        string json = JsonMapper.ToJson(temp);
        string allDataString = PlayerPrefs.GetString(PAY_DATA, json);
        List<BXPayData> allData = JsonMapper.ToObject<List<BXPayData>>(allDataString);
        allData.Add(data);
        string allDataString2 = JsonMapper.ToJson(allData);
        PlayerPrefs.SetString(PAY_DATA, allDataString2);
	}

	/// <summary>
	/// Removes only the first saved order with that pay name, and does nothing when no list is
	/// stored.
	/// </summary>
	public void AndroidRemoveOrderData(string payName){
		string json = PlayerPrefs.GetString (PAY_DATA,string.Empty);
		if (json.Equals(string.Empty)) {
			return;
		}
        List<BXPayData> allData = JsonMapper.ToObject<List<BXPayData>> (json);
		for (int i = 0; i < allData.Count; i++) {
			if (allData[i].payName.Equals(payName)) {
				allData.RemoveAt (i);
                break;
            }
        }
		string json2 = JsonMapper.ToJson (allData);
		PlayerPrefs.SetString (PAY_DATA,json2);
    }
    public const string ORDER_LEAK_URL = "http://www.service.example:8081/single/orderquery/oppo?";
    public const string ANDROID_ORDER_LEAK = "android_order_leak";
    /// <summary>
    /// For each saved order, sends its Base64 order number and, as the sign, the MD5 of that text
    /// plus ANDROID_MD5_KEY; it returns at once when no orders are saved and does not check _state.
    /// </summary>
    public void AndroidCheckOrderLeak(OnJALSAVIOPayDelegate callback)
	{
        string json = PlayerPrefs.GetString(PAY_DATA, string.Empty);
        if (json.Equals(string.Empty))
        {
            return;
        }
        List<BXPayData> allData = JsonMapper.ToObject<List<BXPayData>>(json);
        List<string> resultData = new List<string>();
        for (int i = 0; i < allData.Count; i++)
        {
            // Copy of the loop index for the callback, so each request refers to its own order
            // instead of the final value of i.
            int index = i;
            string orderPlain = BXBase64Util.Base64Encode(allData[index].order);
            string md5 = BXMD5Util.GetMD5(orderPlain + TeldanexOLParameter.ANDROID_MD5_KEY,false);
            Hashtable hashtable = new Hashtable();
            hashtable.Add("content", orderPlain);
            hashtable.Add("sign", md5);

            BXHttpUtils.getInstance().UrlGet(ORDER_LEAK_URL, hashtable, delegate (HTTPRequest originalRequest, HTTPResponse response)
            {
                // Any successful, non-empty response counts as paid; its content is not read.
                if (originalRequest == null || response == null || originalRequest.Exception != null
                    || !response.IsSuccess || string.IsNullOrEmpty(response.DataAsText))
                {
                    Debug.LogError("AndroidCheckOrderLeak: order query failed " + allData[index].order);
                    return;
                }
                // A paid order is granted once: it is no longer kept.
                AndroidRemoveOrderData(allData[index].payName);
                // The callback passed here replaces _callback, so the success goes to this caller.
                _callback = callback;
                PaySuccessCallback(allData[index].payName, string.Empty);
            });
        }
    }


    /// <summary>
    /// Reports a local failure in the server-reply shape, with return code "1", so the order
    /// closure handles it like a rejected order.
    /// </summary>
    private void OrderErrorCallBack(Action<BXOrderResult> orderResult, string desc)
    {
        BXOrderResult result = new BXOrderResult();
        result.return_code = ORDER_TYPE_SYSTEM_ERROR;
        result.return_message = desc;
        orderResult(result);
    }

    /// <summary>
    /// Checks the item, the uid and the channel config, sends the order request, and calls
    /// orderResult with either the server reply or a local error.
    /// </summary>
    private void GetOrderInfo(Action<BXOrderResult> orderResult, string uid,string payName,string cost, Dictionary<string, string> orderParam = null)
	{
		BXPayItemData payData = GetPayItemData (payName);
		if (payData == null) {
			OrderErrorCallBack (orderResult, "配置文件错误，无法获取订单!"); 
			Debug.LogError ("GetOrderInfo:配置文件错误，无法获取订单!");
			return;
		}
		if (uid == null || uid.Equals (string.Empty)) {
			OrderErrorCallBack (orderResult, "无法获取用户uid!"); 
			Debug.LogError ("GetOrderInfo: 无法获取用户uid!");
			return;
		}
		ChannelConfig config = BXChannelManager.Config;
		if (config == null) {
			OrderErrorCallBack (orderResult, "渠道配置文件错误!"); 
			Debug.LogError ("GetOrderInfo: 渠道配置文件错误!");
			return;
		}
			
		OnRequestFinishedDelegate callback = delegate (HTTPRequest request, HTTPResponse response) {
			if (request == null || response == null) {
                OrderErrorCallBack(orderResult, "订单获取失败 无法连接服务器");
                Debug.LogError("GetOrderInfo:订单获取失败 无法连接服务器 ");
                return;
			}
			// A response with an exception or an empty body counts as a server error.
			if (request.Exception != null || response.DataAsText.Equals(string.Empty)) {

                OrderErrorCallBack(orderResult, "订单服务器错误!");
                Debug.LogError("GetOrderInfo:订单服务器错误! ");
                return;
			}
			BXOrderResult result;
			try {
				result = JsonMapper.ToObject<BXOrderResult> (response.DataAsText);
			} catch (Exception  ex) {
                OrderErrorCallBack(orderResult, "订单服务器错误!");
                Debug.LogError ("GetOrderInfo dataAsText error : " + response.DataAsText);
				Debug.LogError ("GetOrderInfo dataAsText e:" + ex);
                return;
			}
			// A missing return_code, or one other than "0", is a failure even when the JSON
			// parsed.
			if (result.return_code == null || !result.return_code.Equals (ORDER_TYPE_SUCCESS)) {
            OrderErrorCallBack(orderResult, "订单获取失败! 错误码:" + result.return_code + "," + result.return_message);
                Debug.LogError ("GetOrderInfo BXOrderResult:" + response.DataAsText);
				return;
			}
			// Only a successful order is cached, for GmPayResult's report.
			_orderResultTemp = new OrderResultTemp();
			_orderResultTemp.uid = uid;
			_orderResultTemp.result = result;
            ResetCost(payData,cost);
			orderResult(result);
		};
        // Request fields: the channel is sent both as channelId and as method, and itemTime is
        // always 0.
        Hashtable ht = new Hashtable();
        ht.Add("gameId", config.payGameId);
        ht.Add("channelId", config.channel);
        ht.Add("imei", uid);
        ht.Add("method", config.channel);
        ht.Add("itemId", payName);
        ht.Add("price", cost);
        ht.Add("itemTime", 0);
        if(orderParam != null)
        {
            string json = JsonMapper.ToJson(orderParam);
            ht.Add("orderParam", json);
        }
        BXHttpUtils.getInstance().UrlGet("http://pay.service.example:8080/game_system/interfaces/getItemSoldPayOrderInfo.do", ht, callback);

        // Recorded when the request is sent, before its reply is known.
        BXStatisticsManage.Instance.BeginPay(payName, cost, string.Empty);
    }

    /// <summary>
    /// Keeps the item's existing price if it has one, removing and re-adding the same value; only a
    /// missing price is filled in with the order cost.
    /// </summary>
    private void ResetCost(BXPayItemData payData,string cost)
    {
        if (payData.custom.ContainsKey("price"))
        {
            cost = payData.custom["price"];
            payData.custom.Remove("price");
        }
        payData.custom.Add("price", cost);
    }
    /// <summary>
    /// Order server reply, filled by LitJson by field name.
    /// </summary>
    private class BXOrderResult {
		public string gd_order_no;
		public string return_code;
		public string return_message;
        public Dictionary<string, string> param;
    }

    /// <summary>
    /// First step of a monthly-consumption purchase: stores cost, uid and orderParam and asks the
    /// SDK to check with an empty order number; the reply comes to NotifyActivityGameResult.
    /// </summary>
    public void CheckMonthlyConsumption(OnJALSAVIOPayDelegate callback,string uid,string payName
        ,Dictionary<string,string> orderParam = null,float piece = 0)
    {
        if (_state != JALSAVIOState.normal)
        {
            PayProcessed(payName, "查询中，请等待!");
            return;
        }
        _state = JALSAVIOState.check;
        _callback = callback;

        BXPayItemData payData = GetPayItemData(payName);
        if (payData == null)
        {
            PayFailCallback(payName, "配置文件错误!");
            Debug.LogError("orderHttpCallback:配置文件错误!");
            return;
        }
        // Same price rule as PayItem: a non-zero piece wins, otherwise the custom price or "0".
        string cost = "" + piece;
        if (piece == 0)
        {
            cost = GetItemDataCustom(payName, "price");
            cost = cost.Equals(string.Empty) ? "0" : cost;
        }
        _monthlyConsumptionParm = new BXMonthlyConsumptionParam();
        _monthlyConsumptionParm.cost = cost;
        _monthlyConsumptionParm.uid = uid;
        _monthlyConsumptionParm.orderParam = orderParam;

        BXPayData data = new BXPayData();
        data.payName = payName;
        data.order = string.Empty;
        data.itemData = payData;
        string json = JsonMapper.ToJson(data);
        JALSAVIOManager.NotifyChannelSdk("checkMonthlyConsumption", json);
    }

    /// <summary>
    /// Fetches an order and asks the SDK to order the monthly consumption; the callback argument is
    /// not stored, so results reach _callback, which in the NotifyActivityGameResult flow holds the
    /// callback given to CheckMonthlyConsumption.
    /// </summary>
    public void OrderMonthlyConsumption(OnJALSAVIOPayDelegate callback, string uid, string payName
        , Dictionary<string, string> orderParam = null, string cost = "0")
    {
        if (_state != JALSAVIOState.normal)
        {
            PayProcessed(payName, "订购中，请等待!");
            return;
        }
        _state = JALSAVIOState.order;
        BXPayItemData payData = GetPayItemData(payName);
        Action<BXOrderResult> orderResult = delegate (JALSAVIOPayManager.BXOrderResult result)
        {
            //订单返回
            //判断 返回的订单正确性与否
            if (!result.return_code.Equals(ORDER_TYPE_SUCCESS))
            {
                PayFailCallback(payName, result.return_message);
                return;
            }

            //订单OK可以支付了，保存成功订单的数据
            BXPayData data = new BXPayData();
            data.payName = payName;
            data.order = result.gd_order_no;
            data.itemData = payData;
            string orderResultData = JsonMapper.ToJson(data);
            //向渠道发起支付请求
            JALSAVIOManager.NotifyChannelSdk("orderMonthlyConsumption", orderResultData);
            _state = JALSAVIOState.pay;
        };
        GetOrderInfo(orderResult, uid, payName, cost, orderParam);
    }
    private class BXMonthlyConsumptionParam
    {
        public string uid;
        public string cost;
        public Dictionary<string,string> orderParam;
    }

    private class OrderResultTemp{
		public string uid;
		public JALSAVIOPayManager.BXOrderResult result;
	}

}

/// <summary>
/// Payload sent to the channel SDK as JSON and stored in PlayerPrefs for saved orders.
/// </summary>
public class BXPayData
{
    public string payName;
    public string order;
    public BXPayItemData itemData;
}
/// <summary>
/// payId is the channel product id matched in NotifRestorePurchase; custom holds fields such as
/// price.
/// </summary>
public class BXPayItemData
{
    public string payId;
    public Dictionary<string, string> custom;
}

public class BXGamePayConfig
{
	public Dictionary<string,BXPayItemData> items;
}

public  class BXPayConfig
{
	private BXGamePayConfig _config;
	public  BXGamePayConfig Config{get{return _config;} set{_config=value;}}
	/// <summary>
	/// Returns null when no config is loaded, when it has no items, or when the name is missing.
	/// </summary>
	public BXPayItemData GetItemData(string name)
	{
		if (_config == null || _config.items == null || !_config.items.ContainsKey(name)) {
			return null;
		}
		return _config.items [name];
	}
}
