// Stand-in for BestHTTP: requests go to HTTPManager.ServerBase through .NET's HttpWebRequest on a worker thread; callbacks run on the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

namespace BestHTTP
{
	public enum HTTPMethods { Get, Head, Post, Put, Delete, Patch }
	public enum HTTPRequestStates { Initial, Queued, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }
	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public static class HTTPManager
	{
		// Every request goes to this server instead of the host that the code names; the path and query are kept
		// and the named host travels in the X-Original-Host header. Set by GAME_SERVER_BASE or by the host.
		public static string ServerBase = Environment.GetEnvironmentVariable("GAME_SERVER_BASE") ?? "http://127.0.0.1:8080";

		static readonly Queue<HTTPRequest> finished = new Queue<HTTPRequest>();
		static HTTPUpdateDelegator runner;

		/// <summary>
		/// In this stub every request goes to ServerBase with only the path and query of the given
		/// URI kept; BestHTTP itself connects to the host named in the URI.
		/// </summary>
		public static Uri Redirect(Uri uri)
		{
			Uri server = new Uri(ServerBase);
			return new Uri(server.GetLeftPart(UriPartial.Authority) + server.AbsolutePath.TrimEnd('/') + uri.PathAndQuery);
		}

		internal static void EnsureRunner()
		{
			if (runner != null) return;
			GameObject go = new GameObject("HTTP Update Delegator");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<HTTPUpdateDelegator>();
		}

		internal static void Finish(HTTPRequest request)
		{
			lock (finished) finished.Enqueue(request);
		}

		internal static void DeliverFinished()
		{
			while (true)
			{
				HTTPRequest request;
				lock (finished)
				{
					if (finished.Count == 0) return;
					request = finished.Dequeue();
				}
				if (request.Callback == null) continue;
				try { request.Callback(request, request.Response); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	sealed class HTTPUpdateDelegator : MonoBehaviour
	{
		void Update() { HTTPManager.DeliverFinished(); }
	}

	public class HTTPRequest
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get, null) { }
		public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }
		public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
		{
			Uri = uri;
			MethodType = methodType;
			Callback = callback;
			Timeout = TimeSpan.FromSeconds(60);
		}

		public Uri Uri { get; private set; }
		public HTTPMethods MethodType { get; set; }
		public OnRequestFinishedDelegate Callback { get; set; }
		public byte[] RawData { get; set; }
		public TimeSpan Timeout { get; set; }
		public HTTPRequestStates State { get; internal set; }
		public HTTPResponse Response { get; internal set; }
		public Exception Exception { get; internal set; }

		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
		/// <summary>
		/// The encoding argument is ignored here and fields are always percent-encoded as UTF-8,
		/// while BestHTTP encodes the field with the given encoding.
		/// </summary>
		public void AddField(string fieldName, string value, Encoding e)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public HTTPRequest Send()
		{
			HTTPManager.EnsureRunner();
			State = HTTPRequestStates.Queued;
			new Thread(Process) { IsBackground = true }.Start();
			return this;
		}

		void Process()
		{
			State = HTTPRequestStates.Processing;
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HTTPManager.Redirect(Uri));
				request.Method = MethodType.ToString().ToUpperInvariant();
				request.Timeout = request.ReadWriteTimeout = (int)Timeout.TotalMilliseconds;
				request.Headers["X-Original-Host"] = Uri.Authority;
				byte[] body = RawData;
				if (body == null && fields.Count > 0)
				{
					List<string> pairs = fields.ConvertAll(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value));
					body = Encoding.UTF8.GetBytes(string.Join("&", pairs.ToArray()));
					request.ContentType = "application/x-www-form-urlencoded";
				}
				if (body != null)
				{
					request.ContentLength = body.Length;
					using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
				}
				try
				{
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse()) Response = new HTTPResponse(response);
				}
				catch (WebException e) when (e.Response is HttpWebResponse)
				{
					using (HttpWebResponse response = (HttpWebResponse)e.Response) Response = new HTTPResponse(response);
				}
				State = HTTPRequestStates.Finished;
			}
			catch (Exception e)
			{
				Exception = e;
				WebException we = e as WebException;
				State = we != null && we.Status == WebExceptionStatus.Timeout ? HTTPRequestStates.TimedOut : HTTPRequestStates.Error;
			}
			HTTPManager.Finish(this);
		}
	}

	public class HTTPResponse
	{
		string text;

		internal HTTPResponse(HttpWebResponse response)
		{
			StatusCode = (int)response.StatusCode;
			Message = response.StatusDescription;
			using (Stream s = response.GetResponseStream())
			using (MemoryStream m = new MemoryStream())
			{
				s.CopyTo(m);
				Data = m.ToArray();
			}
		}

		public int StatusCode { get; private set; }
		public string Message { get; private set; }
		public byte[] Data { get; private set; }
		public bool IsSuccess { get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; } }
		public string DataAsText { get { return text ?? (text = Data == null ? string.Empty : Encoding.UTF8.GetString(Data)); } }
	}
}
