// Stand-in for the maker's OSS token server (BXAliyunManager.GetAccess): issues a fresh temporary token that lasts an hour.
using System;
using System.Collections.Generic;

namespace Servers
{
	public static class OssTokenServer
	{
		// Query gid, cid, uid; answers {"result","status","accessKeyId","accessKeySecret","securityToken","expiration","tokenExpireTime"}
		// or {"result":"false","reason"}.
		internal static byte[] Token(Dictionary<string, string> query, byte[] body)
		{
			string uid;
			if (!query.TryGetValue("uid", out uid) || uid.Length == 0)
				return Json.Bytes(Json.Obj("result", "false", "reason", "缺少用户"));
			return Json.Bytes(Json.Obj("result", "true", "status", "normal",
				"accessKeyId", "STS." + Guid.NewGuid().ToString("N"), "accessKeySecret", Guid.NewGuid().ToString("N"),
				"securityToken", Guid.NewGuid().ToString("N"), "expiration", DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-ddTHH:mm:ssZ"),
				"tokenExpireTime", "3600"));
		}
	}
}
