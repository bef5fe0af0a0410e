using System.Collections.Generic;
using UnityEngine;

public class BXQQGameSdk
{
    public static string GAME_CONFIG_PARAM_APP_KEY = "QQGAMEAPPKEY";

    public static void Init(string mta_appkey, string channel, string uid)
    {
#if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("qq.game.sdk.unity.ArtistSDK");
        jc.CallStatic("Init", mta_appkey, channel, uid);
        jc.Dispose();
#elif UNITY_IPHONE
          ArtistSDK.Init(mta_appkey, channel, uid);
#endif
    }

    public static void Event(string eventId, Dictionary<string, string> data)
    {
#if UNITY_ANDROID || UNITY_IPHONE
        string jsonData = SimpleJson.Json.Serialize(data);
#endif
#if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("qq.game.sdk.unity.ArtistSDK");
        jc.CallStatic("Event", eventId, jsonData);
        jc.Dispose();
#elif UNITY_IPHONE
          ArtistSDK.Event(eventId, jsonData);
#endif
    }
}
