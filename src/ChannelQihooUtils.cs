/*
 * Reports four player events to the channel SDK as JSON: entering the server, levelling up,
 * creating a role and leaving the server. Each public method checks IsQihoo first. Since IsQihoo
 * returns false, every call ends before anything is sent. Otherwise a QihooSdkBehavior with a
 * fixed type string would go through PushAndroid.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ChannelQihooUtils
{

    static string BEHAVIOR_HANDLE_NAME = "doSdkGetUserInfoByCP";

    private static bool IsQihoo()
    {
        return false;
    }

    public static void EnterServer()
    {
        if (!IsQihoo())
        {
            return;
        }
        QihooSdkBehavior behaviorInfo = new QihooSdkBehavior();
        behaviorInfo.type = "enterServer";//需传入cp的角色进入游戏的操作行为

        PushAndroid(behaviorInfo);
    }

    public static void LevelUp()
    {
        if (!IsQihoo())
        {
            return;
        }
        QihooSdkBehavior behaviorInfo = new QihooSdkBehavior();
        behaviorInfo.type = "levelUp";//需传入cp的角色升级操作行为

        PushAndroid(behaviorInfo);
    }

    public static void CreateRole()
    {
        if (!IsQihoo())
        {
            return;
        }
        QihooSdkBehavior behaviorInfo = new QihooSdkBehavior();
        behaviorInfo.type = "createRole";//需传入cp的角色创建操作行为

        PushAndroid(behaviorInfo);
    }

    public static void ExitServer()
    {
        if (!IsQihoo())
        {
            return;
        }
        QihooSdkBehavior behaviorInfo = new QihooSdkBehavior();
        behaviorInfo.type = "exitServer";//需传入cp的角色退出游戏的操作行为

        PushAndroid(behaviorInfo);
    }

    /// <summary>
    /// Serializes the behavior with LitJson, logs it and passes it to the channel SDK under one
    /// fixed handle name, so all four events share a single native entry point.
    /// </summary>
    private static void PushAndroid(object obj)
    {
		string json = JsonMapper.ToJson(obj);
        Debug.Log("json:" + json);
		JALSAVIOManager.NotifyChannelSdk(BEHAVIOR_HANDLE_NAME, json);
    }
}

public class QihooSdkBehavior
{
    public string type;
    /// <summary>
    /// Nothing in this code adds to it, so serialized behaviors carry an empty dic object.
    /// </summary>
    public Dictionary<string, string> dic = new Dictionary<string, string>(); 
}
