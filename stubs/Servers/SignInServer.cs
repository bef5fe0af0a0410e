// Stand-in for the maker's sign-in server (JALSAVIOUserManager's device register, JALSAVIOAccountManager's account register and login): keeps its users in memory.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Servers
{
	public static class SignInServer
	{
		class Account
		{
			public string uid, password, imei;
		}

		static readonly Dictionary<string, string> devices = new Dictionary<string, string>();
		static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		static int lastUid = 10000;

		static byte[] Refuse(string reason)
		{
			return Json.Bytes(Json.Obj("result", "false", "reason", reason));
		}

		// data is {"game","channel","version","imei"}; answers {"result","uid","newUser","userInfo":{"uid","sdkUid","userName"}}, the same uid for the
		// same game and device.
		internal static byte[] RegisterDevice(Dictionary<string, string> query, byte[] body)
		{
			XElement rq = Json.Read(query, "data");
			string imei = Json.Get(rq, "imei");
			if (imei.Length == 0) return Refuse("缺少设备号");
			string uid;
			bool newUser;
			lock (accounts)
			{
				string key = Json.Get(rq, "game") + "/" + imei;
				newUser = !devices.TryGetValue(key, out uid);
				if (newUser) devices[key] = uid = (++lastUid).ToString();
			}
			return Json.Bytes(Json.Obj("result", "true", "uid", uid, "newUser", newUser,
				"userInfo", Json.Obj("uid", uid, "sdkUid", imei, "userName", string.Empty)));
		}

		// data is {"game","channel","version","username","password","repassword"}; answers {"result","uid","imei"} or {"result":"false","reason"}.
		internal static byte[] RegisterAccount(Dictionary<string, string> query, byte[] body)
		{
			XElement rq = Json.Read(query, "data");
			string name = Json.Get(rq, "username"), password = Json.Get(rq, "password");
			if (name.Length == 0 || password.Length == 0) return Refuse("用户名和密码不能为空");
			if (password != Json.Get(rq, "repassword")) return Refuse("两次输入的密码不一致");
			Account account;
			lock (accounts)
			{
				if (accounts.ContainsKey(name)) return Refuse("用户名已存在");
				string uid = (++lastUid).ToString();
				accounts[name] = account = new Account { uid = uid, password = password, imei = "acc" + uid };
			}
			return Json.Bytes(Json.Obj("result", "true", "uid", account.uid, "imei", account.imei));
		}

		// data is {"game","channel","username","password"}; answers as RegisterAccount.
		internal static byte[] Login(Dictionary<string, string> query, byte[] body)
		{
			XElement rq = Json.Read(query, "data");
			Account account;
			lock (accounts)
			{
				if (!accounts.TryGetValue(Json.Get(rq, "username"), out account) || account.password != Json.Get(rq, "password"))
					return Refuse("用户名或密码错误");
			}
			return Json.Bytes(Json.Obj("result", "true", "uid", account.uid, "imei", account.imei));
		}
	}
}
