using System;
using System.Collections.Generic;

public delegate void OnJALSAVIODelegate(int type, string desc);

public delegate void OnJALSAVIOLoginDelegate(int type, string desc, BXUserInfo userInf);

public delegate void OnJALSAVIOAccountDelegate(int type, string desc, BXUserInfo userInf);

public delegate void OnJALSAVIOOssDelegate(int type, string desc, string fileName, string filePath);

public delegate void OnJALSAVIOGiftCodeDelegate(int type, string desc, List<JALSAVIOCodeGift> awards);

//用户信息
public class BXUserInfo
{
	public string uid;
	public Dictionary<string, string> param;
}

/// <summary>
/// The SDK's calls for the game. Each hands on to the manager that JALSAVIOManager added, so the
/// SDK must have been set up first.
/// </summary>
public class JALSAVIO
{
	//在线参数
	public static int GetOLIntParameter(string key)
	{
		return TeldanexManager.Instance.GetParameter(key);
	}

	public static void RequestOLParameter(Action<int, string> callBack)
	{
		TeldanexManager.Instance.RequestParameter(callBack);
	}

	public static bool CheckNextDate()
	{
		return BXDateManager.Instance.CheckNextDate();
	}

	/// <summary>
	/// Asks the order server about the orders kept from earlier purchases; callback gets type 1
	/// for each one that the server reports paid, which is then no longer kept.
	/// </summary>
	public static void CheckOrderLeak(OnJALSAVIOPayDelegate callback)
	{
		JALSAVIOPayManager.Instance.AndroidCheckOrderLeak(callback);
	}

	/// <summary>
	/// Null until a user has signed in.
	/// </summary>
	public static BXUserInfo GetUserInf()
	{
		return JALSAVIOUserManager.Instance.SdkUserInf;
	}

	public static void PayItem(OnJALSAVIOPayDelegate callback, string uid, string payName, Dictionary<string, string> orderParam = null, float piece = 0)
	{
		JALSAVIOPayManager.Instance.PayItem(callback, uid, payName, orderParam, piece);
	}

	public static void RestorePurchase(OnRestorePurchaseDelegate callback)
	{
		JALSAVIOPayManager.Instance.RestorePurchase(callback);
		JALSAVIOManager.NotifyChannelSdk(BXNotifyConfig.SDK_METHOD_RESPTRE_PURCHASE);
	}
}
