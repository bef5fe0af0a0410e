// Stand-in for the maker's gift-code servers (RedeemManager's redeem, JALSAVIOGiftManager's reward): redeems the codes that Add puts in its table.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Servers
{
	public static class GiftCodeServer
	{
		class Code
		{
			public string desc;
			public int[] rewards;
			public int usesLeft;
			public readonly HashSet<string> users = new HashSet<string>();
		}

		static readonly Dictionary<string, Code> codes = new Dictionary<string, Code>();

		// A code that can be redeemed uses times in all and once by each user; rewards are pairs of type and count.
		public static void Add(string code, string desc, int uses, params int[] rewards)
		{
			lock (codes) codes[code] = new Code { desc = desc, rewards = rewards, usesLeft = uses };
		}

		// The redeem states: 1 done, -1 no such code, -2 a single-use code already used, -3 used up, -4 already used by this user.
		static int Use(string key, string uid, out Code code)
		{
			lock (codes)
			{
				if (!codes.TryGetValue(key, out code)) return -1;
				if (code.users.Contains(uid)) return -4;
				if (code.usesLeft <= 0) return code.users.Count == 1 ? -2 : -3;
				code.usesLeft--;
				code.users.Add(uid);
				return 1;
			}
		}

		// content is Base64 of {"key","appId","uid"}; answers {"result","content"}, content being Base64 of {"state","giftDesc","reward":"type;count;..."}
		// or, when result is "0", the reason as text.
		internal static byte[] Redeem(Dictionary<string, string> query, byte[] body)
		{
			string content;
			XElement rq = query.TryGetValue("content", out content) ? Json.Parse(Json.FromBase64(content)) : null;
			string key = Json.Get(rq, "key");
			if (key.Length == 0)
				return Json.Bytes(Json.Obj("result", "0", "content", "请求参数错误"));
			Code code;
			int state = Use(key, Json.Get(rq, "uid"), out code);
			Json.Raw answer = state == 1
				? Json.Obj("state", state, "giftDesc", code.desc, "reward", string.Join(";", System.Array.ConvertAll(code.rewards, r => r.ToString())))
				: Json.Obj("state", state);
			return Json.Bytes(Json.Obj("result", "1", "content", Json.Base64(answer)));
		}

		static readonly Dictionary<int, string> reasons = new Dictionary<int, string>
		{
			{ -1, "礼包码不存在" }, { -2, "礼包码已被使用" }, { -3, "礼包码已领完" }, { -4, "您已领取过该礼包" },
		};

		// data is {"game","channel","uid","code"}; answers {"result":"true","reward":[{"key","value"}]} or {"result":"false","reason"}.
		internal static byte[] Reward(Dictionary<string, string> query, byte[] body)
		{
			XElement rq = Json.Read(query, "data");
			string key = Json.Get(rq, "code");
			if (key.Length == 0)
				return Json.Bytes(Json.Obj("result", "false", "reason", "请求参数错误"));
			Code code;
			int state = Use(key, Json.Get(rq, "uid"), out code);
			if (state != 1)
				return Json.Bytes(Json.Obj("result", "false", "reason", reasons[state]));
			List<Json.Raw> reward = new List<Json.Raw>();
			for (int i = 0; i + 1 < code.rewards.Length; i += 2)
				reward.Add(Json.Obj("key", code.rewards[i].ToString(), "value", code.rewards[i + 1]));
			return Json.Bytes(Json.Obj("result", "true", "reward", reward));
		}
	}
}
