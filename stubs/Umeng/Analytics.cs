// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): each call is logged with Debug.Log and sent nowhere.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Log("StartWithAppKeyAndChannelId", appKey, channelId); }
		public static void Event(string eventId) { Log("Event", eventId); }
		public static void Event(string eventId, string label) { Log("Event", eventId, label); }
		public static void Event(string eventId, Dictionary<string, string> attributes)
		{
			Log("Event", eventId, attributes == null ? "null" : "{" + string.Join(", ", attributes.Select(a => a.Key + "=" + a.Value).ToArray()) + "}");
		}
		public static void PageBegin(string pageName) { Log("PageBegin", pageName); }
		public static void PageEnd(string pageName) { Log("PageEnd", pageName); }

		protected static void Log(string call, params object[] args)
		{
			Debug.Log("Umeng." + call + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()).ToArray()) + ")");
		}
	}

	public class GA : Analytics
	{
		/// <summary>
		/// Umeng's own PaySource and BonusSource enums list further sources; here each keeps only
		/// one member, with the number the SDK gives it.
		/// </summary>
		public enum PaySource { 移动 = 5 }
		public enum BonusSource { 玩家赠送 = 1 }

		public static void Pay(double cash, PaySource source, double coin) { Log("Pay", cash, source, coin); }
		public static void Pay(double cash, PaySource source, string item, int amount, double price) { Log("Pay", cash, source, item, amount, price); }
		public static void Buy(string item, int amount, double price) { Log("Buy", item, amount, price); }
		public static void Use(string item, int amount, double price) { Log("Use", item, amount, price); }
		public static void StartLevel(string level) { Log("StartLevel", level); }
		public static void FinishLevel(string level) { Log("FinishLevel", level); }
		public static void FailLevel(string level) { Log("FailLevel", level); }
		public static void SetUserLevel(int level) { Log("SetUserLevel", level); }
		public static void ProfileSignIn(string userId, string provider) { Log("ProfileSignIn", userId, provider); }
		public static void Bonus(double coin, BonusSource source) { Log("Bonus", coin, source); }
		public static void Bonus(string item, int amount, double price, BonusSource source) { Log("Bonus", item, amount, price, source); }
	}
}
