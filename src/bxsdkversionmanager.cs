/*
 * Asks the statistics server for the newest version of the configured game and channel.
 * GetNewVersion stores the caller's delegate and sends a GET with the game and channel as JSON in
 * the data parameter. The response callback checks the connection, the body, the JSON and the
 * result field, in that order. It then calls back with code 1 and the parsed BXVersionInf, or with
 * code 0, a message and null.
 */
using UnityEngine;
using System.Collections;
using BestHTTP;
using LitJson;
using System;

public delegate void OnBXVersionDelegate(int code, String desc, BXVersionInf inf);
public class BXVersionInf
{
    public String result;
    public String url;
    public String version;
}

//版本管理器
public class JALSAVIOVersionManager : MonoBehaviour {

    private static JALSAVIOVersionManager _instance;
    public static JALSAVIOVersionManager Instance
    {
        get
        {
            return _instance;
        }
    }
	/// <summary>
	/// Only the latest caller's delegate is kept; a second GetNewVersion before the first response
	/// sends both results to the second delegate.
	/// </summary>
	private OnBXVersionDelegate _callBack;
	void Awake () 
	{
		_instance = this;
	}
	
    void FailCallback(String desc){
        _callBack(0, desc, null);
    }
	void SuccessCallback(String desc,BXVersionInf inf)
	{
		_callBack(1, desc, inf);
	}

	public void GetNewVersion(OnBXVersionDelegate callback)
	{
		_callBack = callback;

        ChannelConfig channelConfig = BXChannelManager.Config;
        // Without a loaded channel config the caller fails at once and no request is sent.
        if (channelConfig == null)
        {
            FailCallback("渠道配置文件错误!");
			JALSAVIOLogUtil.DebugForceLog("GetAccess: 渠道配置文件错误!");
            return;
        }

        OnRequestFinishedDelegate responseCallback = (request, response) =>
        {
            if (request == null || response == null)
            {
				FailCallback("获取失败 无法连接服务器");
				JALSAVIOLogUtil.DebugForceLog("GetNewVersion:获取失败 无法连接服务器 ");
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(String.Empty))
            {
                FailCallback("版本服务器错误");
                JALSAVIOLogUtil.DebugForceLog("GetNewVersion:版本服务器错误! ");
                return;
            }

            BXVersionInf tVersionInfo;
            try
            {
                tVersionInfo = JsonMapper.ToObject<BXVersionInf>(response.DataAsText);
            }
            catch (Exception ex)
            {

                FailCallback("版本获取错误");
                JALSAVIOLogUtil.DebugForceLog("GetNewVersion dataAsText error : " + response.DataAsText);
				JALSAVIOLogUtil.DebugForceLog("GetNewVersion dataAsText e:" + ex.ToString());
                return;
            }

            // Only the exact string "true" counts as success; a missing result also fails, and its
            // value is shown as the error code.
            if (String.IsNullOrEmpty(tVersionInfo.result) || !tVersionInfo.result.Equals("true"))
            {
                FailCallback("获取失败! 错误码: " + tVersionInfo.result);
                JALSAVIOLogUtil.DebugForceLog("获取失败! 错误码: " + tVersionInfo.result + " data:" + response.DataAsText);
                return;
            }


			JALSAVIOLogUtil.DebugLog("GetNewVersion DataAsText: " + response.DataAsText);
			SuccessCallback ("获取成功", tVersionInfo);
            
        };

        // For example, game "g1" and channel "c1" serialize to {"game":"g1","channel":"c1"}, with
        // key order following Hashtable enumeration.
        Hashtable p = new Hashtable()
        {
            {"game", channelConfig.gameId},
            {"channel", channelConfig.channel}
        };
        String dataJson = JsonMapper.ToJson(p);
        String data = "http://stats-server.example:8080/gm/statistics_version/api_version?data="+dataJson;
		BXHttpUtils.getInstance().UrlGet(data,responseCallback);
	}
}
