// Stand-in for the maker's version-check server (JALSAVIOVersionManager): answers the newest version of the game and where to get it.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Servers
{
	public static class VersionServer
	{
		public static string Version = "1.0.0";
		public static string Url = string.Empty;

		// data is {"game","channel"}; answers {"result","url","version"}, result "true" when both are given.
		internal static byte[] Answer(Dictionary<string, string> query, byte[] body)
		{
			XElement rq = Json.Read(query, "data");
			if (Json.Get(rq, "game").Length == 0 || Json.Get(rq, "channel").Length == 0)
				return Json.Bytes(Json.Obj("result", "false", "url", string.Empty, "version", string.Empty));
			return Json.Bytes(Json.Obj("result", "true", "url", Url, "version", Version));
		}
	}
}
