using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;

public class JALSAVIOManager : MonoBehaviour
{
	private const string NOTIFY_SDK = "Notify_Sdk";
    private const string NOTIFY_JOYSTICK = "Notify_Joystick";

	private const string SDK_PAY_MANAGER = "sdkPayManager";
	private const string SDK_USER_MANAGER = "sdkUserManager";
	private const string SDK_EXPAND_MANAGER = "sdkExpandManager";
    private const string SDK_CYBER_CLOUD_NOTIF = "sdkCyberCloudNotif";

    private Transform _thisTransform;

    public static string CONFIG_PATH
    {
        get
        {
            return Application.streamingAssetsPath + "/jalsavio";
        }
    }

    void Awake()
    {
		_thisTransform = transform;
        DontDestroyOnLoad(gameObject);
        StartCoroutine(InitSdk());
    }
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () 
	{
        
	}

    void OnDestroy()
    {
        ChannelQihooUtils.ExitServer();
        BXStatisticsManage.Instance.Destroy();
    }
	
	IEnumerator InitSdk()
    {
        yield return StartCoroutine(LoadGameConfig());
        yield return StartCoroutine(LoadChannelConfig());

        AddNotify();

        yield return StartCoroutine(LoadPayConfig());

        BXStatisticsManage.Instance.init(BXChannelManager.Config.gameId, BXChannelManager.Config.channel, string.Empty, true);
        yield return StartCoroutine(SDKInitFinish());
        JALSAVIOUserManager.Instance.Login(LoginFinish);
	}

    // The device signs in once the SDK is set up; the pay and gift calls take the signed-in user's uid.
    void LoginFinish(int type, string desc, BXUserInfo userInf)
    {
        Debug.Log("SDK Login " + type + "|" + desc + (userInf != null ? "|uid:" + userInf.uid : string.Empty));
    }

    void DelayGetCyberInfoData()
    {
    }

	void AddNotify()
	{
		AddBXNotify();
        AddBXJoystick();

		AddPayManager();
		AddUserManager();
        AddAccountManager();

		AddExpandManager();
	}

	void AddBXNotify()
	{
		GameObject go = new GameObject(NOTIFY_SDK);
		go.transform.parent = _thisTransform;
		go.AddComponent<JALSAVIONotifyManager>();
	}

    void AddBXJoystick()
    {
        GameObject go = new GameObject(NOTIFY_JOYSTICK);
        go.transform.parent = _thisTransform;
        go.AddComponent<BXNotifyJoystick>();
    }

	void AddPayManager()
	{
		GameObject go = new GameObject(SDK_PAY_MANAGER);
		go.transform.parent = _thisTransform;
		go.AddComponent<JALSAVIOPayManager>();
	}

	void AddUserManager()
	{
		GameObject go = new GameObject(SDK_USER_MANAGER);
		go.transform.parent = _thisTransform;
		go.AddComponent<JALSAVIOUserManager>();
	}

    void AddAccountManager()
    {
        GameObject go = new GameObject(SDK_USER_MANAGER);
        go.transform.parent = _thisTransform;
        go.AddComponent<JALSAVIOAccountManager>();
    }

    void AddExpandManager()
    {
        GameObject go = new GameObject(SDK_EXPAND_MANAGER);
        go.transform.parent = _thisTransform;
		go.AddComponent<JALSAVIOGiftManager>();
		go.AddComponent<BXPhonePhotoManager>();
		go.AddComponent<BXAliyunManager>();
		go.AddComponent<JALSAVIOVersionManager>();
		go.AddComponent<JALSAVIOGlobalManager>();
        go.AddComponent<BXDateManager>();
        go.AddComponent<BXAds>();
        go.AddComponent<TeldanexManager>();
    }

	IEnumerator LoadGameConfig()
    {
        string assetsPath = CONFIG_PATH;
		string configPath = string.Format(JALSAVIOConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", assetsPath,"bxgameconfig");
        WWW effectwww = new WWW(configPath);
        yield return effectwww;
        try
        {
			string jsonString = JALSAVIOTools.DecodeClientECB(effectwww.text);
            BXGameConfigManager.Config = JsonMapper.ToObject<BXGameConfig>(jsonString);
			JALSAVIOLogUtil.debug = BXGameConfigManager.Config.debug;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        effectwww.Dispose();
        effectwww = null;
	}

	IEnumerator LoadPayConfig()
	{
		string assetsPath = CONFIG_PATH;
		string configPath = string.Format(JALSAVIOConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.data", assetsPath,"bxapcfg");
		WWW effectwww = new WWW(configPath);
		yield return effectwww;
		try
		{
			string jsonString = JALSAVIOTools.DecodeClientECB(effectwww.text);
			BXGamePayConfig payConfig = JsonMapper.ToObject<BXGamePayConfig>(jsonString);
			JALSAVIOPayManager.Instance.PayConfig.Config = payConfig;
		}
		catch (Exception e)
		{
			Debug.LogError(e.ToString());
		}
		effectwww.Dispose();
		effectwww = null;
	}

    IEnumerator LoadChannelConfig()
    {
        string assetsPath = CONFIG_PATH;
		string configPath = string.Format(JALSAVIOConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", assetsPath,"baxachannelinf");
        WWW effectwww = new WWW(configPath);
        yield return effectwww;
        try
        {
			string jsonString = JALSAVIOTools.DecodeClientECB(effectwww.text);
			ChannelConfig config = JsonMapper.ToObject<ChannelConfig>(jsonString);
			BXChannelManager.Config = config;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        effectwww.Dispose();
        effectwww = null;
    }
    //google 要给SDK结果
    IEnumerator SDKInitFinish()
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("startFinish", new object[] { string.Empty });
        Debug.Log("Quatator SDKInitFinish" );
        yield break; ;
    }


    public static void GoExit(string msg)
    {
        #if UNITY_EDITOR
        #else
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("showExit", new object[] { string.Empty });
        #endif

    }


    public static void VibrateController(int playerId,int time)
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
        String param = playerId + ";" + time;
        jo.CallStatic("vibrateController", new object[] { param });
    }

    public static void NotifySdkUnified(string pluginName,String sdkMethod,string param = "")
    {
        BXHandlerNotifyBean dataBean = new BXHandlerNotifyBean();
        dataBean.handlerName = pluginName;
        dataBean.methodName = sdkMethod;
        dataBean.methodParam = param;
        String data = JsonMapper.ToJson(dataBean);


        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("notifySdkUnified", new object[] { data });
    }

    public static void NotifyChannelSdk(string sdkMethod, string param = "")
    {
        NotifySdkUnified("ChannelSdk", sdkMethod, param);
    }
}
