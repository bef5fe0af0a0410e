/*
 * Fetches server parameters and answers lookups on them. GetOlParameter sends appId, channel,
 * version and a fixed city as Base64 JSON, signed with the MD5 of that text plus ANDROID_MD5_KEY.
 * On success it replaces _parameters with the first object of the decoded array. The stored
 * callback gets 1 with "Finish" on success, and 0 with a message on each failure. Until a request
 * succeeds, lookups see an empty dictionary.
 */
using BestHTTP;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeldanexOLParameter : MonoBehaviour{

    public const string TELDANEX_PARAMETER_URL = "http://www.service.example:8081/version_manager/getServerParameter?";
    /// <summary>
    /// Also used by JALSAVIOPayManager to sign order queries.
    /// </summary>
    public const string ANDROID_MD5_KEY = "YOUR_ANDROID_SIGN_KEY";
    /// <summary>
    /// Key in the game config's param map whose value is sent as version.
    /// </summary>
    public const string TELDANEX_S_VER = "TELDANEX_S_VER";

    /// <summary>
    /// Only the latest caller's callback is kept, so a second request made before the first reply
    /// replaces it.
    /// </summary>
    private Action<int, string> _callBack;

    private Dictionary<string, object> _parameters = new Dictionary<string, object>();

    /// <summary>
    /// Missing keys leave value null, so they and empty strings give -1; other values are turned
    /// into text and parsed, so "5" gives 5 and "abc" gives -1.
    /// </summary>
    public int GetIntParameter(string key)
    {
        object value = string.Empty;
        _parameters.TryGetValue(key, out value);
        if (value == null || string.Empty.Equals(value))
        {
            return -1;
        }
        try
        {
            string valueStr = value + "";
            return int.Parse(valueStr);
        }
        catch
        {
            return -1;
        }
       
    }
    /// <summary>
    /// Missing or empty values give an empty string; any other value is returned as text.
    /// </summary>
    public string GetStringParameter(string key)
    {
        object value = string.Empty;
        _parameters.TryGetValue(key, out value);
        if (value == null || string.Empty.Equals(value))
        {
            return string.Empty;
        }
        try
        {
            string valueStr = value + "";
            return valueStr;
        }
        catch
        {
            return string.Empty;
        }

    }

    void ErrorCallBack(string desc)
    {
        _callBack(0, desc);
    }
    void FinishCallBack(string desc)
    {
        _callBack(1, desc);
    }

    public void GetOlParameter(Action<int, string> callBack)
    {
        _callBack = callBack;
        OnRequestFinishedDelegate CallBack = delegate (HTTPRequest request, HTTPResponse response)
        {
            if (request == null || response == null)
            {
                string tip = "失败，无法连接服务器!";
                ErrorCallBack(tip);
                JALSAVIOLogUtil.DebugForceLog(tip);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(string.Empty))
            {
                string tip = "失败，服务器无响应!";
                ErrorCallBack(tip);
                JALSAVIOLogUtil.DebugForceLog(tip);
                return;
            }
            string dataResult = string.Empty;
            AndroidParameterResponse apr;
            try
            {
                apr = JsonMapper.ToObject<AndroidParameterResponse>(response.DataAsText);
            }
            catch
            {
                string tip = "失败，服务器错误!";
                ErrorCallBack(tip);
                JALSAVIOLogUtil.DebugForceLog(tip + ":" + response.DataAsText);
                return;
            }
            // The reply's result must be "1"; otherwise content is shown as the failure reason.
            if (!apr.result.Equals("1"))
            {
                string tip = "失败!" + apr.content + " data:" + response.DataAsText;
                ErrorCallBack(tip);
                JALSAVIOLogUtil.DebugForceLog(tip);
                return;
            }
            string content = apr.content;
            // content is Base64 of a JSON array of objects.
            dataResult = BXBase64Util.Base64Decode(content);

            Debug.Log("reData:"+ dataResult);

            Dictionary<string, object>[] datas;
            try
            {
                datas = JsonMapper.ToObject<Dictionary<string, object>[]>(dataResult);
            }
            catch(Exception ex)
            {
                string tip = "解析数据错误!";
                ErrorCallBack(tip);
                JALSAVIOLogUtil.DebugForceLog(tip + ":" + response.DataAsText+":"+ex);
                return;
            }
            
            if (datas == null || datas.Length == 0)
            {
                string tip = "无获取数据!";
                ErrorCallBack(tip);
                JALSAVIOLogUtil.DebugForceLog(tip + ":" + response.DataAsText);
                return;
            }
            // Only the first object is kept, and it replaces all earlier parameters.
            _parameters = datas[0];
            FinishCallBack("Finish");
        };

        // Reads the channel and game configs without checks, so they must already be loaded.
        string appId = BXChannelManager.Config.gameId;
        string channel = BXChannelManager.Config.channel;
        string version = JALSAVIOTools.GetDicString(BXGameConfigManager.Config.param, TELDANEX_S_VER);
        string city = "0";
        Hashtable jo = new Hashtable
        {
            { "appId",appId},
            { "channel",channel },
            { "version",version},
            { "city",city}
        };
        string content = JsonMapper.ToJson(jo);
        string contentBase64 = BXBase64Util.Base64Encode(content);
        // Signing rule: MD5 of the Base64 content followed by the key; the server receives content
        // and sign.
        string md5Plain = contentBase64 + ANDROID_MD5_KEY;
        string sign = BXMD5Util.GetMD5(md5Plain,false);
        Hashtable request = new Hashtable();
        request.Add("content", contentBase64);
        request.Add("sign", sign);

        BXHttpUtils.getInstance().UrlGet(TELDANEX_PARAMETER_URL, request, CallBack);
    }
    /// <summary>
    /// Reply shape: result "1" means success, and content holds the Base64 data or an error text.
    /// </summary>
    private class AndroidParameterResponse
    {
        public string result;
        public string content;
    }
    private class AndroidParameterRequest
    {
        public string content;
        public string sign;
    }
}
