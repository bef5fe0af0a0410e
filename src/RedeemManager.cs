/*
 * Redeems a gift code against a remote service and keeps the decoded reply for later reads. Redeem
 * builds a JSON body of code, game id and a per-device uid, Base64-encodes it, signs it with MD5
 * and sends both as GET parameters. The reply's Base64 content is decoded into parameterDic, which
 * GetState, GetDesc and GetRewards read afterwards, so they reflect only the last reply that
 * parsed. The callback receives 1 with a message on success and 0 with a Chinese reason on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BestHTTP;
using LitJson;
using UnityEngine;

public class RedeemManager : SingletonManagerBase<RedeemManager>
{
    public const string URL = "http://redeem.example:8081/single_cdk/xctg?";

    /// <summary>
    /// Each reply that decodes replaces it entirely; it stays empty until the first successful
    /// Redeem, so the getters return their defaults until then.
    /// </summary>
    private Dictionary<string, object> parameterDic = new Dictionary<string, object>();
    //进度状态 1成功 -1无效 -2已使用 -3激活码使用上限值 -4用户使用次数上限值 -5超过使用时间范围   
    public int GetState()
    {
        // TryGetValue sets o to null when the key is missing, so this check treats an absent or
        // empty state as -1, the same result an unparsable value gets below.
        object o = string.Empty;
        parameterDic.TryGetValue("state", out o);
        if (o == null || o.Equals(string.Empty))
        {
            return -1;
        }
        try
        {
            return int.Parse(o.ToString());
        }
        catch
        {
            return -1;
        }
    }

    public string GetDesc()
    {
        object o = string.Empty;
        // A missing or empty giftDesc yields an empty string, never null.
        parameterDic.TryGetValue("giftDesc", out o);
        if (o == null || o.Equals(string.Empty))
        {
            return string.Empty;
        }
        return o.ToString();
    }

    public List<Reward> GetRewards()
    {
        object o = string.Empty;
        parameterDic.TryGetValue("reward", out o);
        if (o == null || o.Equals(string.Empty))
        {
            return null;
        }
        // reward is a flat list of type;count pairs: "1;10;2;5" gives Reward(1,10) and
        // Reward(2,5); an odd trailing item is ignored, and a non-numeric item makes int.Parse
        // throw FormatException.
        string[] list = o.ToString().Split(';');
        if (list.Length == 0)
        {
            return null;
        }
        List<Reward> retList = new List<Reward>();
        for (int i = 0; i < list.Length; i++)
        {
            if (i > 0 && i % 2 != 0)
            {
                retList.Add(new Reward(int.Parse(list[i - 1]), int.Parse(list[i])));
            }
        }
        return retList;
    }


    public void Redeem(string key, Action<int, string> handler)
    {
        string gameId = BXChannelManager.Config.gameId;
        // uid comes from GetUID, so the first redeem on a device also creates and stores it.
        Hashtable parameters = new Hashtable()
        {
            {"key",key},
            {"appId", gameId},
            {"uid",GetUID()}
        };
        string jsonStr = JsonMapper.ToJson(parameters);
        string content = BXBase64Util.Base64Encode(jsonStr);
        // The signature is the MD5 of the Base64 content followed by a fixed suffix.
        string sign = BXMD5Util.GetMD5(content + "YOUR_SIGN_SECRET", false);
        Hashtable table = new Hashtable();
        table.Add("content", content);
        table.Add("sign", sign);
        // The callback runs when the request completes; each failure path below calls handler with
        // 0 and returns.
        BXHttpUtils.getInstance().UrlGet(URL, table, (HTTPRequest request, HTTPResponse response) =>
        {
            if (request == null || response == null)
            {
                string info = "失败，无法连接服务器!";
                handler(0, info);
                return;
            }
            // An exception or an empty body counts as no response.
            if (request.Exception != null || response.DataAsText.Equals(string.Empty))
            {

                string info = "失败，服务器无响应!";
                handler(0, info);
                return;
            }
            string reData = string.Empty;
            AndroidParameterResponse res;
            try
            {
                res = JsonMapper.ToObject<AndroidParameterResponse>(response.DataAsText);
            }
            catch
            {
                string info = "失败，服务器错误!";
                handler(0, info);
                return;
            }
            // result "0" is the failure flag, and its content plus the raw body go into the
            // message.
            if (res.result.Equals("0"))
            {
                string info = "失败!" + res.content + " data:" + response.DataAsText;
                handler(0, info);
                return;
            }
            string resContent = res.content;
            reData = BXBase64Util.Base64Decode(resContent);
            Debug.Log("reData:" + reData);
            try
            {
                // If this parse throws, parameterDic keeps the previous reply's data.
                parameterDic = JsonMapper.ToObject<Dictionary<string, object>>(reData);
            }
            catch (Exception)
            {
                string info = "解析数据错误!";
                handler(0, info);
                return;
            }
            if (parameterDic == null)
            {
                string info1 = "无获取数据!";
                handler(0, info1);
                return;
            }
            // Only states 1 to -5 have a branch; any other value leaves handler uncalled.
            int state = GetState();
            if (state == 1)
            {
                handler(1, "Finished");
            }
            else if (state == -1)
            {
                string info1 = "没有此激活码!";
                handler(0, info1);
            }
            else if (state == -2)
            {
                string info1 = "激活码已使用!";
                handler(0, info1);
            }
            else if (state == -3)
            {
                string info1 = "激活码已用完!";
                handler(0, info1);
            }
            else if (state == -4)
            {
                string info1 = "该用户已使用过该批次激活码!";
                handler(0, info1);
            }
            else if (state == -5)
            {
                string info1 = "激活码过期!";
                handler(0, info1);
            }
        });
    }

    /// <summary>
    /// The first call stores the current Unix time in ms under the PlayerPrefs key uid, and later
    /// calls return that stored value, so the id stays fixed on the device until the prefs are
    /// cleared.
    /// </summary>
    public static string GetUID()
    {
        string uid = PlayerPrefs.GetString("uid", string.Empty);
        if (uid.Equals(string.Empty))
        {
            uid = BXDateUtil.CurrentUnixMs().ToString();
            PlayerPrefs.SetString("uid", uid);
        }
        return uid;
    }

    /// <summary>
    /// Outer reply shape, a result flag plus Base64 content, filled by LitJson by field name.
    /// </summary>
    class AndroidParameterResponse
    {
        public string result;
        public string content;
    }

    /// <summary>
    /// One reward entry parsed from the reward string, type first and then count.
    /// </summary>
    public class Reward
    {
        public int type;
        public int count;
        public Reward(int type, int count)
        {
            this.type = type;
            this.count = count;
        }
    }
}
