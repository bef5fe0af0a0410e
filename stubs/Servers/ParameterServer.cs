// Stand-in for the maker's online-parameter server (TeldanexOLParameter), which also carries the ad service's switches: answers the table below.
using System.Collections.Generic;

namespace Servers
{
	public static class ParameterServer
	{
		// Ads are switched off, since no ad network can be had here (ADManager then answers that no ad is ready).
		static readonly Dictionary<string, string> parameters = new Dictionary<string, string> { { "AD_ALL_SWITCH", "0" } };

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
