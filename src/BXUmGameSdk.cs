/*
 * Static pass-throughs from the game to the Umeng Analytics and GA APIs. The statistics manager
 * calls Init from its own init with the channel config's key and channel id, and sends all its
 * attribute events and level calls through this class. Most wrappers write a fixed Chinese debug
 * line through the project log utility after the call; Init, both Pay overloads, FinishLevel and
 * the dictionary Event do not. No state is kept here: each method forwards its arguments
 * unchanged.
 */
using System.Collections.Generic;
using Umeng;
using UnityEngine;
using LitJson;

public class BXUmGameSdk
{
    public BXUmGameSdk()
    {
    }

    public static void Init(string key, string channel)
    {
        Umeng.Analytics.StartWithAppKeyAndChannelId(key, channel);
    }

    public static void distory()
    {
    }

    #region
    /// <summary>
    /// The statistics manager routes every one of its attribute events here; the dictionary is
    /// passed on unchanged.
    /// </summary>
    public static void Event(string eventId, Dictionary<string, string> attributes)
    {
        Umeng.Analytics.Event(eventId, attributes);
    }

    /// <summary>
    /// Both Pay overloads hand their arguments straight to Umeng GA and log nothing.
    /// </summary>
    public static void Pay(double cash, GA.PaySource source, double coin)
    {
        Umeng.GA.Pay(cash, source, coin);
    }

    public static void Pay(double cash, GA.PaySource source, string item, int amount, double price)
    {
        Umeng.GA.Pay(cash, source, item, amount, price);
    }

    public static void Buy(string item, int amount, double price)
    {
        Umeng.GA.Buy(item, amount, price);
        JALSAVIOLogUtil.DebugLog("购买道具.");
    }

    public static void Use(string item, int amount, double price)
    {
        Umeng.GA.Use(item, amount, price);
        JALSAVIOLogUtil.DebugLog("使用道具.");
    }

    public static void StartLevel(string level)
    {
        Umeng.GA.StartLevel(level);
        JALSAVIOLogUtil.DebugLog("进入关卡.");
    }

    public static void FinishLevel(string level)
    {
        Umeng.GA.FinishLevel(level);
    }

    public static void FailLevel(string level)
    {
        Umeng.GA.FailLevel(level);
        JALSAVIOLogUtil.DebugLog("未通过关卡.");
    }

    public static void SetUserLevel(int level)
    {
        Umeng.GA.SetUserLevel(level);
        JALSAVIOLogUtil.DebugLog("设置玩家等级.");
    }

    public static void ProfileSignIn(string userId, string provider)
    {
        Umeng.GA.ProfileSignIn(userId, provider);
        JALSAVIOLogUtil.DebugLog("设置玩家属性.");
    }

    public static void Bonus(double coin, GA.BonusSource source)
    {
        Umeng.GA.Bonus(coin, source);
        JALSAVIOLogUtil.DebugLog("赠送金币.");
    }

    public static void Bonus(string item, int amount, double price, GA.BonusSource source)
    {
        Umeng.GA.Bonus(item, amount, price, source);
        JALSAVIOLogUtil.DebugLog("赠送道具.");
    }

    /// <summary>
    /// Overloads without attributes reach Umeng only; the statistics manager's own Event overloads
    /// build a dictionary and call the one above instead.
    /// </summary>
    public static void Event(string eventId)
    {
        Umeng.Analytics.Event(eventId);
        JALSAVIOLogUtil.DebugLog("基本事件!!!!!!!!!!!!!.");
    }

    //基本事件 label
    public static void Event(string eventId, string label)
    {
        Umeng.Analytics.Event(eventId, label);
        JALSAVIOLogUtil.DebugLog("基本事件.");
    }

    public static void PageBegin(string pageName)
    {
        Umeng.Analytics.PageBegin(pageName);
        JALSAVIOLogUtil.DebugLog("页面时长统计开始.");
    }
    public static void PageEnd(string pageName)
    {
        Umeng.Analytics.PageEnd(pageName);
        JALSAVIOLogUtil.DebugLog("页面时长统计结束.");
    }
    #endregion
}
