/*
 * Redeems a gift code for the logged-in user through an HTTP GET to a reward service and reports
 * the outcome to one caller-given delegate. GetCodeGift validates the code, marks the manager busy
 * and sends the game, channel, uid and code as JSON in the query. The response handler parses the
 * reply into a reward list. Every path after the busy check ends in GiftCallBack, which calls the
 * delegate and only then makes the manager free again.
 */
using System.Collections.Generic;
using BestHTTP;
using LitJson;
using UnityEngine;

public class JALSAVIOGiftManager : MonoBehaviour
{
    private const int RESPONSE_CODE_FAIL = 0;
    private const int RESPONSE_CODE_SUCCESS = 1;
    private const int RESPONSE_CODE_PROCESSING = 66;

    private static JALSAVIOGiftManager _instance;

    private OnJALSAVIOGiftCodeDelegate _callback = null;

    public class JALSAVIOGetCodeGiftRq
    {
        public string game;
        public string channel;
        public string uid;
        public string code;
    }

    private class JALSAVIOGetCodeGiftRp : JALSAVIOResponseBase
    {
        public List<JALSAVIOCodeGift> reward;
    }

    /// <summary>
    /// normal means free; any other state makes GetCodeGift answer with RESPONSE_CODE_PROCESSING.
    /// </summary>
    private JALSAVIOState _state = JALSAVIOState.normal;

    public static JALSAVIOGiftManager Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Instance stays null until this component's Awake has run.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    private void GiftFailCallback(string desc)
    {
        GiftCallBack(RESPONSE_CODE_FAIL, desc);
    }

    private void GiftSuccessCallback(string desc, List<JALSAVIOCodeGift> awards)
    {
        GiftCallBack(RESPONSE_CODE_SUCCESS, desc, awards);
    }

    private void GiftCallBack(int tye, string desc, List<JALSAVIOCodeGift> awards = null)
    {
        // The delegate runs before the state is reset, so a new request made from inside it gets
        // the processing reply; if the delegate throws, the state stays busy.
        _callback(tye, desc, awards);
        _state = JALSAVIOState.normal;
    }

    /** @brief 请求兑换礼包码 
        @param[in] callback 完成时的回调 
        @param[in] code 礼包码 
    */
    public void GetCodeGift(OnJALSAVIOGiftCodeDelegate callback, string code)
    {
        // A busy reply goes straight to the new callback and leaves the stored one in place for
        // the request in flight.
        if (_state != JALSAVIOState.normal)
        {
            callback(RESPONSE_CODE_PROCESSING, "正在查询~", null);
            return;
        }
        _callback = callback;
        // Codes of 5 to 100 characters pass; a null, empty or e.g. 4-character code fails before
        // any request is sent.
        if (code == null || code.Equals(string.Empty) || code.Length < 5 || code.Length > 100)
        {
            GiftFailCallback("输入的礼包码不正常！");
            return;
        }
        _state = JALSAVIOState.check;
        var userInf = JALSAVIOUserManager.Instance.SdkUserInf;
        if (userInf == null)
        {
            GiftFailCallback("未登陆的用户，请检查网络登陆！");
            return;
        }
        OnRequestFinishedDelegate onRequestFinished = delegate (HTTPRequest request, HTTPResponse response)
        {
            if (request == null || response == null)
            {
                GiftFailCallback("无法连接礼包服务器！");
                Debug.LogError("无法连接礼包服务器！");
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(string.Empty))
            {
                GiftFailCallback("礼包服务器错误！");
                Debug.LogError("GetOrderInfo:礼包服务器错误! ");
                return;
            }

            JALSAVIOGetCodeGiftRp model;
            try
            {
                model = JsonMapper.ToObject<JALSAVIOGetCodeGiftRp>(response.DataAsText);
            }
            catch (System.Exception e)
            {
                GiftFailCallback("礼包服务器错误！");
                Debug.LogError("GetCodeGift dataAsText error : " + response.DataAsText);
                Debug.LogError("GetCodeGift dataAsText e:" + e);
                return;
            }

            // The result field is compared as the text "true"; any other value fails with the
            // server's reason.
            if (!model.result.Equals("true"))
            {
                GiftFailCallback(model.reason);
                Debug.LogError("GetCodeGift" + model.result + ":" + model.reason);
                return;
            }
            GiftSuccessCallback("领取成功", model.reward);
        };
        string queryStr = JsonMapper.ToJson(new JALSAVIOGetCodeGiftRq()
        {
            game = BXChannelManager.Config.gameId,
            channel = BXChannelManager.Config.channel,
            uid = userInf.uid,
            code = code
        });
        BXHttpUtils.getInstance().UrlGet("http://statistics.example:8080/gm/statistics_exchange/api_reward?data=" + queryStr, onRequestFinished);
    }
}
