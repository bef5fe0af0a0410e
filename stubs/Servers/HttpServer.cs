// Stand-in for the maker's HTTP servers: one HttpListener on 127.0.0.1 that BestHTTP.HTTPManager.ServerBase points at, each path answered by the service that stands in for it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Servers
{
	// Answers a request from its query (unescaped) and body; null answers 404 with no body.
	delegate byte[] Handler(Dictionary<string, string> query, byte[] body);

	public static class HttpServer
	{
		static readonly Dictionary<string, Handler> routes = new Dictionary<string, Handler>
		{
			{ "/single_cdk/xctg", GiftCodeServer.Redeem },
			{ "/gm/statistics_exchange/api_reward", GiftCodeServer.Reward },
			{ "/version_manager/getServerParameter", ParameterServer.Answer },
			{ "/gm/statistics_version/api_version", VersionServer.Answer },
			{ "/gm/statistics_suser/api_register", SignInServer.RegisterDevice },
			{ "/gm/statistics_account/api_register", SignInServer.RegisterAccount },
			{ "/gm/statistics_account/api_login", SignInServer.Login },
			{ "/game_system/interfaces/getItemSoldPayOrderInfo.do", BillingServer.Order },
			{ "/single/orderquery/oppo", BillingServer.Query },
			{ "/gm/aliyun_os/api_oss_sts", OssTokenServer.Token },
			{ "/game", GameServer.AnswerHttp },
		};

		static HttpListener listener;

		public static string BaseUrl { get; private set; }

		// Starts once, on the given port or else a free one, and points BestHTTP (and WWW) at it. Returns the base URL.
		public static string Start(int port = 0)
		{
			lock (routes)
			{
				if (listener != null) return BaseUrl;
				if (port == 0) port = FreePort();
				listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				listener.Start();
				BaseUrl = "http://127.0.0.1:" + port;
				BestHTTP.HTTPManager.ServerBase = BaseUrl;
				new Thread(Serve) { IsBackground = true, Name = "HttpServer" }.Start();
				return BaseUrl;
			}
		}

		internal static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		static void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				new Thread(() => Answer(context)) { IsBackground = true }.Start();
			}
		}

		static void Answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				string raw = context.Request.RawUrl;
				int q = raw.IndexOf('?');
				string path = q < 0 ? raw : raw.Substring(0, q);
				Dictionary<string, string> query = ParseQuery(q < 0 ? string.Empty : raw.Substring(q + 1));
				byte[] body;
				using (MemoryStream m = new MemoryStream())
				{
					context.Request.InputStream.CopyTo(m);
					body = m.ToArray();
				}
				Handler handler;
				byte[] reply = routes.TryGetValue(path.TrimEnd('/'), out handler) ? handler(query, body) : null;
				response.StatusCode = reply == null ? 404 : 200;
				if (reply != null)
				{
					response.ContentType = "application/json; charset=utf-8";
					response.ContentLength64 = reply.Length;
					response.OutputStream.Write(reply, 0, reply.Length);
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("HttpServer: " + e);
				response.StatusCode = 500;
			}
			response.Close();
		}

		// Values are unescaped without turning '+' into a space, since the clients send Base64 unescaped.
		static Dictionary<string, string> ParseQuery(string query)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string pair in query.Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
				result[key] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
			}
			return result;
		}
	}

	// JSON for the services: reading through the framework's JSON reader, writing by hand.
	static class Json
	{
		// The object that a query value such as data={...} holds; null when it is missing or no JSON object.
		public static XElement Read(Dictionary<string, string> query, string key)
		{
			string text;
			return query.TryGetValue(key, out text) ? Parse(text) : null;
		}

		public static XElement Parse(string text)
		{
			if (text == null) return null;
			try
			{
				using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(text), XmlDictionaryReaderQuotas.Max))
				{
					XElement root = XElement.Load(reader);
					return (string)root.Attribute("type") == "object" ? root : null;
				}
			}
			catch (Exception) { return null; }
		}

		// A member's text, or "" when absent.
		public static string Get(XElement obj, string name)
		{
			XElement e = obj == null ? null : obj.Element(name);
			return e == null ? string.Empty : e.Value;
		}

		// {"k":v,...} from alternating names and values; a value is a string, bool, number, Raw or a list of Raw.
		public static Raw Obj(params object[] members)
		{
			StringBuilder sb = new StringBuilder("{");
			for (int i = 0; i + 1 < members.Length; i += 2)
			{
				if (i > 0) sb.Append(',');
				sb.Append(Quote((string)members[i])).Append(':').Append(Value(members[i + 1]));
			}
			return new Raw(sb.Append('}').ToString());
		}

		public static byte[] Bytes(Raw json) { return Encoding.UTF8.GetBytes(json.Text); }

		public static string Base64(Raw json) { return Convert.ToBase64String(Bytes(json)); }

		public static string FromBase64(string text)
		{
			try { return Encoding.UTF8.GetString(Convert.FromBase64String(text)); }
			catch (FormatException) { return null; }
		}

		static string Value(object v)
		{
			if (v == null) return "null";
			if (v is Raw) return ((Raw)v).Text;
			if (v is string) return Quote((string)v);
			if (v is bool) return (bool)v ? "true" : "false";
			if (v is IEnumerable<Raw>)
			{
				List<string> items = new List<string>();
				foreach (Raw r in (IEnumerable<Raw>)v) items.Add(r.Text);
				return "[" + string.Join(",", items.ToArray()) + "]";
			}
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		static string Quote(string s)
		{
			StringBuilder sb = new StringBuilder("\"");
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ' || c > '~') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			return sb.Append('"').ToString();
		}

		public sealed class Raw
		{
			public readonly string Text;
			public Raw(string text) { Text = text; }
			public override string ToString() { return Text; }
		}
	}
}
