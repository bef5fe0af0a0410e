/*
 * Wraps BestHTTP requests behind one lazily created instance, passing each response to the
 * caller's delegate. It sends GET requests with an optional query built from a Hashtable, raw
 * UTF-8 JSON POSTs and form POSTs.
 */
using BestHTTP;
using LitJson;
using System;
using System.Collections;
using System.Text;
using UnityEngine;

// Http请求工具类
public class BXHttpUtils
{
	private static BXHttpUtils _instance;
	
	private static string URL_PARAM_CONNECT_FLAG = "&";
	
	
	public static BXHttpUtils getInstance()
	{
		if(_instance == null)
			_instance = new BXHttpUtils();
		return _instance;
	}

    public void UrlGet(string url, Hashtable data, OnRequestFinishedDelegate callback)
    {
        // getUrl appends the table as a query string; a null table gives an empty string, not the
        // url.
        string urlInfo = getUrl(url, data);
        JALSAVIOLogUtil.DebugLog("UrlGet:" + urlInfo);
        HTTPRequest request = new HTTPRequest(new Uri(urlInfo), HTTPMethods.Get, callback);
		request.Send();
    }

    public void UrlGet(string url,OnRequestFinishedDelegate callback)
    {
        JALSAVIOLogUtil.DebugLog("UrlGet:" + url);
        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get, callback);
        request.Send();
    }

    /// <summary>
    /// GET with no callback; errors thrown while building or sending it, such as from a malformed
    /// URI, are logged instead of propagating.
    /// </summary>
    public void UrlGet(string url)
    {
        try
        {
            new BestHTTP.HTTPRequest(new Uri(url)).Send();
        }
        catch (Exception ex)
        {
            Debug.LogError(String.Format("{0}: {1}", ex.Message, ex.StackTrace));
        }
    }

    public string getUrl(string url, Hashtable hash)
    {
        StringBuilder sb = new StringBuilder();
		// A null table returns an empty string before the url is appended.
		if(hash == null)
			return sb.ToString();
        sb.Append(url);

        // A "?" is added only when the url has none. For example, "host/api" with {x:1, y:2}
        // becomes "host/api?x=1&y=2", with pair order following Hashtable enumeration.
        if (url.IndexOf('?') == -1)
        {
            sb.Append("?");
        }
        String resultUrl = sb.ToString();
        resultUrl += FormatHashtable(hash);

        return resultUrl;
    }

    public String FormatHashtable(Hashtable hash)
    {
        StringBuilder sb = new StringBuilder();
        foreach (DictionaryEntry item in hash)
        {
            object value = item.Value;
            // Null values are logged and left out rather than written as empty pairs.
            if (value == null)
            {
                Debug.LogError("getUrl hash key:" + item.Key.ToString() + " value = null");
                continue;
            }
            sb.Append(item.Key.ToString());
            sb.Append("=");
            sb.Append(item.Value.ToString());
			sb.Append(URL_PARAM_CONNECT_FLAG);
        }
        String tUrl = sb.ToString();
		// Removes the "&" left after the last pair; an empty table gives an empty string.
		if(tUrl.Length > 0 && (URL_PARAM_CONNECT_FLAG).Equals(tUrl.Substring(tUrl.Length-1, 1)))
		{
            tUrl = tUrl.Substring(0, tUrl.Length - 1);
		}
        return tUrl;
    }


    public void PostJson(string url,string jsonData,OnRequestFinishedDelegate callback)
    {
        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, callback);
        // The body is the JSON string encoded as UTF-8 bytes.
        request.RawData = Encoding.UTF8.GetBytes(jsonData);
        request.Send();
    }

    public void UrlPost(string url, Hashtable data, OnRequestFinishedDelegate callback)
    {
        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, callback);
        foreach (DictionaryEntry item in data)
        {
            // Each entry becomes a UTF-8 form field using the ToString text of its key and value.
            request.AddField(item.Key.ToString(), item.Value.ToString(), Encoding.UTF8);
        }
        request.Send();
    }

}
