/*
 * Obtains temporary Aliyun OSS credentials from a game server and caches them so that image upload
 * and download requests can use them. The public upload and download methods first ask the cached
 * AliyunAccess whether its credentials are still fresh. If they are not, the method calls
 * GetAccess with a wrapped callback, which goes on to the private Upload or DownLoad step on
 * success or reports code 0 with a message on failure. GetAccess sends an HTTP GET and parses the
 * JSON reply into GetAccessRp. On success it copies the credentials into the shared AliyunAccess,
 * together with the current Time.time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using UnityEngine;

/// <summary>
/// Cached temporary credentials, held once by BXAliyunManager and overwritten on each successful
/// fetch.
/// </summary>
public class AliyunAccess
{
    // 考虑网络情况
    const int NETWORK_DELAY_SECOND = 10;

    public string accessKeyId = string.Empty;
    public string accessKeySecret = string.Empty;
    public string securityToken = string.Empty;
    /// <summary>
    /// IsAvailable reads this as a lifetime in seconds measured from time, not as a clock value; 0
    /// means unknown and makes the credentials unusable.
    /// </summary>
    public long tokenExpireTime = 0;            //过期时间
    /// <summary>
    /// Time.time when the credentials were stored, in seconds since the game started.
    /// </summary>
    public float time = 0;

    public bool IsAvailable()
    {
        // An empty credential or a zero expiry or timestamp means nothing usable has been fetched,
        // so callers must fetch again.
        if (string.IsNullOrEmpty(accessKeyId)
            || string.IsNullOrEmpty(accessKeySecret)
            || string.IsNullOrEmpty(securityToken)
            || tokenExpireTime == 0
            || time == 0)
        {
            return false;
        }

        float second = Time.time - time;
        // Credentials expire ten seconds early to leave room for network delay. Example: fetched
        // at time 100 with a lifetime of 3600, at Time.time 3691 the elapsed 3591 exceeds 3590, so
        // a new fetch is required.
        if (second > tokenExpireTime - NETWORK_DELAY_SECOND)
        {
            return false;
        }

        return true;
    }
}

public class BXAliyunManager : MonoBehaviour {


    // 实例
    private static BXAliyunManager _instance;

    // 临时保存下载本地的数据
    private AliyunAccess _access = new AliyunAccess();

    // 数据
    private JALSAVIOState _state = JALSAVIOState.normal;

    // 获取单例
    public static BXAliyunManager Instance { get { return _instance; } }

    /// <summary>
    /// Mirrors the JSON reply of the credential service; LitJson fills these by field name, so
    /// renaming a field breaks the mapping. tokenExpireTime arrives as text and is parsed later.
    /// </summary>
    private class GetAccessRp
    {
        public string result = string.Empty;		//成功 失败
        public string status = string.Empty;			//成功时候:normal
        public string accessKeyId = string.Empty;		//成功时候:表示临时凭证
        public string accessKeySecret = string.Empty;	//临时凭证秘钥
        public string securityToken = string.Empty;	//临时凭证的安全Token  成功时候有，你需要把这个字段附到http头部（X-OSS-security-token）
        public string expiration = string.Empty;		//临时授权 Token 过期时间
        public string tokenExpireTime = string.Empty;  // 过期时间

        public string reason = string.Empty;			//失败时候（result 为fail 时候）错误信息码

    }


    // Use this for initialization
    void Awake () {
	
		// 初始化实例
        _instance = this;
	}

    //--------------------------------------------------------------public method
    /// <summary>
    /// 上传图片到阿里云
    /// </summary>
    /// <param name="callback">回调</param>
    /// <param name="uid">用户id</param>
    /// <param name="fileName">文件路径，真实路径</param>
    /// <param name="serverPath">服务端保存的路径</param>
    public void UploadingFromLocal(OnJALSAVIODelegate callback,string uid,string fileName,string serverPath)
    {
        //先获取下载文件的权限
        if (!_access.IsAvailable())
        {
            // Defers the real work until credentials arrive: code 1 from GetAccess continues to
            // the upload, and anything else forwards code 0 and the message to the caller.
            OnJALSAVIODelegate getAccessCallback = delegate(int type, string desc)
            {
                if (type == 1)
                {
                    Upload(callback,fileName, serverPath);
                }
                else
                {
                    callback(0, desc);
                }
            };
            GetAccess(getAccessCallback,uid);
            JALSAVIOLogUtil.DebugLog("UploadingFromLocal getAccess!");
        }
        else
        {
            Upload(callback, fileName, serverPath);
        }
    }

    /// <summary>
    /// 下载图片到本地
    /// </summary>
    ///<param name="callback">回调</param>
    ///<param name="uid">用户id</param>
    ///<param name="fileNames">文件地址,key为完整的阿里云下载路径,value为本地保存的路径</param>
    ///<param name="serverPath">服务端保存的路径</param>
    public void DownloadFromLocal(OnJALSAVIOOssDelegate callback, string uid, Dictionary<string, string> fileNames, string serverPath)
    {
        //先获取下载文件的权限
        if (!_access.IsAvailable())
        {
            OnJALSAVIODelegate getAccessCallback = delegate(int type, string desc)
            {
                if (type == 1)
                {
                    DownLoad(callback, fileNames, serverPath);
                }
                else
                {
                    // Failure keeps the download callback's shape by passing empty strings for its
                    // two extra values.
                    callback(0, desc,string.Empty,string.Empty);
                }
            };
            GetAccess(getAccessCallback,uid);
        }
        else
        {
            DownLoad(callback, fileNames, serverPath);
        }
        
    }

    //--------------------------------------------------------------private method
    private void Upload(OnJALSAVIODelegate callback, string fileName, string serverPath)
    {
        JALSAVIOLogUtil.DebugLog("Start UpLoad!");
        JALSAVIOLogUtil.DebugForceLog("not install plugin");
    }

    private void DownLoad(OnJALSAVIOOssDelegate callback, Dictionary<string, string> fileNames, string serverPath)
    {
        JALSAVIOLogUtil.DebugForceLog("not install plugin");
    }

    /// <summary>
    /// 获取阿里云访问权限
    /// </summary>
    /// <param name="accessCallback"></param>
    /// <param name="uid"></param>
    private void GetAccess(OnJALSAVIODelegate accessCallback, string uid)
    {
        ChannelConfig config = BXChannelManager.Config;
        if (config == null)
        {
            // Without a channel config the request cannot be addressed, so the caller is told at
            // once with code 0 and no HTTP call is made.
            accessCallback.Invoke(0, "渠道配置文件错误!");
            JALSAVIOLogUtil.DebugForceLog("GetAccess: 渠道配置文件错误!");
            return;
        }

        OnRequestFinishedDelegate callback = delegate(HTTPRequest request, HTTPResponse response)
         {
             // Failures are checked in order: no request or response means no connection, then an
             // exception or empty body means a server error, then unparsable JSON, then a result
             // that is empty, false or fail. Each path reports code 0 and returns before the cache
             // is touched.
             if (request == null || response == null)
             {
                 accessCallback(0, "账号获取失败 无法连接服务器");
                 JALSAVIOLogUtil.DebugForceLog("GetOrderInfo:账号获取失败 无法连接服务器 ");
                 return;
             }
             else if (request.Exception != null || response.DataAsText.Equals(string.Empty))
             {
                 accessCallback(0, "账号服务器错误!");
                 JALSAVIOLogUtil.DebugForceLog("GetOrderInfo:账号服务器错误! ");
                 return;
             }

             GetAccessRp rp;
             try
             {
                 rp = LitJson.JsonMapper.ToObject<GetAccessRp>(response.DataAsText);                 
             }
             catch (Exception e)
             {
                 accessCallback(0, "账号服务错误!");
                 JALSAVIOLogUtil.DebugForceLog("GetOrderInfo dataAsText error : " + response.DataAsText);
                 JALSAVIOLogUtil.DebugForceLog("GetOrderInfo dataAsText e:" + e);
                 return;
             }

             if (string.IsNullOrEmpty(rp.result) ||  rp.result.Equals("false") || rp.result.Equals("fail"))
             {
                 accessCallback(0, "账号获取失败! 错误码:" + rp.reason);
                 JALSAVIOLogUtil.DebugForceLog("账号获取失败! 错误码:" + rp.reason + " data:" + response.DataAsText);
                 return;
             }
             JALSAVIOLogUtil.DebugLog("GetAccess DataAsText: status " + rp.status);
             _access.accessKeyId = rp.accessKeyId;
             _access.accessKeySecret = rp.accessKeySecret;
             _access.securityToken = rp.securityToken;
             // An empty lifetime stores 0, so IsAvailable rejects these credentials and the next
             // request fetches again.
             _access.tokenExpireTime = string.IsNullOrEmpty(rp.tokenExpireTime) ? 0 :long.Parse( rp.tokenExpireTime);
             // Stamps the fetch time so IsAvailable can measure elapsed seconds from here.
             _access.time = Time.time;
             accessCallback(1,"账号获取失败! 错误码:" + rp.reason);
         };

        // Query fields identify the game, the channel and the user to the credential service.
        Hashtable fields = new Hashtable();
        fields.Add("gid", config.payGameId);
        fields.Add("cid", config.channel);
        fields.Add("uid", uid);
        //测试请求域名
        BXHttpUtils.getInstance().UrlGet("http://statistics.example:8080/gm/aliyun_os/api_oss_sts", fields, callback);
    }

}
