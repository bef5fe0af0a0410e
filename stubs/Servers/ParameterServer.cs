// Stand-in for the maker's online-parameter server (TeldanexOLParameter), which also carries the ad service's switches: answers the table below.
using System.Collections.Generic;

namespace Servers
{
	public static class ParameterServer
	{
		// Ads are on (the SDK's stand-in plays them), with the reward videos' switches, a day's videos for the one ad network and
		// no common wait between two videos (each ad keeps its own).
		static readonly Dictionary<string, string> parameters = new Dictionary<string, string>
		{
			{ "AD_ALL_SWITCH", "1" }, { "AD_COUNT_OPPO", "20" }, { "AD_GLOBAL_CD_TIME", "0" }, { "AD_HERO_UPGRADE_SWITCH", "1" },
			{ "AD_HOME_UPGRADE_SWITCH", "1" }, { "AD_DOUBLE_REWARD_SWITCH", "1" }, { "AD_GAME_REVIVE_SWITCH", "1" },
			{ "AD_CLOSE_HAOHUA_SWITCH", "1" }, { "AD_OPEN_EGG_SWITCH", "1" },
		};

		public static void Set(string key, string value)
		{
			lock (parameters) parameters[key] = value;
		}

		// content is Base64 of {"appId","channel","version","city"}; answers {"result":"1","content"}, content being Base64 of [{key:value,...}],
		// or {"result":"0","content":reason}.
		internal static byte[] Answer(Dictionary<string, string> query, byte[] body)
		{
			string content;
			if (!query.TryGetValue("content", out content) || Json.Parse(Json.FromBase64(content)) == null)
				return Json.Bytes(Json.Obj("result", "0", "content", "请求参数错误"));
			List<object> members = new List<object>();
			lock (parameters)
			{
				foreach (KeyValuePair<string, string> p in parameters)
				{
					members.Add(p.Key);
					members.Add(p.Value);
				}
			}
			Json.Raw table = new Json.Raw("[" + Json.Obj(members.ToArray()).Text + "]");
			return Json.Bytes(Json.Obj("result", "1", "content", Json.Base64(table)));
		}
	}
}
