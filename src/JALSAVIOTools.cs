/*
 * Static helpers shared across the SDK layer: decoding a Base64 Triple-DES ECB string, thin
 * wrappers over the default notification center, and typed reads from string dictionaries that
 * fall back to defaults.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Text;

public class JALSAVIOResponseBase
{
	public string result;
	public string reason;
}
public class JALSAVIOCodeGift
{
	public string key;
	public int value;
}

public class JALSAVIOTools
{
	public JALSAVIOTools ()
	{

	}

	/// ECB产生的加密
	public static string DecodeClientECB(string value)
	{
		Encoding utf8 = Encoding.UTF8;    
		// Steps: Base64 to bytes, Triple-DES ECB decryption with the Des3Utils key and IV, UTF-8
		// decoding, then removal of trailing NUL padding. Invalid Base64 throws FormatException.
		byte[] res = Convert.FromBase64String(value);
		byte[] decByte = Des3Utils.Des3DecodeECB(Des3Utils.Des3key, Des3Utils.Des3iv, res);
		string decode = Encoding.UTF8.GetString(decByte).TrimEnd('\0');
		return decode;
	}

	public static void PostNotification(string name, object obj)
	{
		NotificationCenter.DefaultCenter().PostNotification(name,obj);
	}
	public static void AddObserver(object observer, NotificationCenter.NotificationHandler handler, string name) 
	{
		NotificationCenter.DefaultCenter().AddObserver(observer, handler, name);
	}


	/// <summary>
	/// dic 和 string
	/// </summary>
	/// <param name="dic"></param>
	/// <param name="key"></param>
	/// <returns></returns>
	public static string GetDicString(Dictionary<string,string> dic, string key)
	{
		// A null dictionary or a missing key yields empty instead of throwing.
		if(dic!=null && dic.ContainsKey(key))
		{
			return dic[key];
		}

		return string.Empty;
	}
	public static bool GetDicBool(Dictionary<string, string> dic, string key)
	{
		if (dic != null && dic.ContainsKey(key))
		{
			// A present but malformed value throws from Parse; only a missing key or a null
			// dictionary gets the default.
			return bool.Parse(dic[key]);
		}

		return false;
	}
	public static int GetDicInt(Dictionary<string, string> dic, string key)
	{
		if (dic != null && dic.ContainsKey(key))
		{
			return int.Parse(dic[key]);
		}

		return 0;
	}
	public static float GetDicFloat(Dictionary<string, string> dic, string key)
	{
		if (dic != null && dic.ContainsKey(key))
		{
			// Invariant culture makes "1.5" parse the same way on devices whose locale uses a
			// comma as the decimal mark.
			return float.Parse(dic[key], System.Globalization.CultureInfo.InvariantCulture);
		}

		return 0;
	}
}
