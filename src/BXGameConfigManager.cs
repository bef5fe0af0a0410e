/*
 * Static holder for the game config and a device identifier string, with a helper that announces
 * the identifier through the notification center.
 */
using UnityEngine;
using System.Collections.Generic;

public class BXGameConfig
{
    public int joyStickNum;
	public bool debug; 
	public Dictionary<string,string> param;
}

public class BXGameConfigManager
{
	static BXGameConfig _config = new BXGameConfig();
	/// <summary>
	/// Default value returned until a caller assigns Imei.
	/// </summary>
	static string _imei = "QuatatorTest";
	string s = SystemInfo.deviceUniqueIdentifier;
	public const string NOTIF_IMEI_READY = "notif_imei_ready";

	public static BXGameConfig Config
	{
		get{
			return _config;
		}
		set{ 
			_config = value;
		}
	}

	public static string Imei
	{
		get{
			return _imei;
		}
		set{ 
			_imei = value;
		}
	}

	public static void NotifImeiReadyFinish(string imei)
	{
		// Observers of NOTIF_IMEI_READY receive the identifier as the notification object.
		JALSAVIOTools.PostNotification (NOTIF_IMEI_READY, imei);
	}

}
