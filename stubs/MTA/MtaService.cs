// Stand-in for the MTA statistics SDK (MtaService, MtaAppMonitor): each call is logged with Debug.Log and sent nowhere.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MtaAppMonitor
{
	public const int SUCCESS_RESULT_TYPE = 0;

	public MtaAppMonitor(string interfaceName) { InterfaceName = interfaceName; }

	public string InterfaceName { get; set; }
	public long RequestSize { get; set; }
	public long ResponseSize { get; set; }
	public long MillisecondsConsume { get; set; }
	public int ResultType { get; set; }
	public int ReturnCode { get; set; }
	public int Sampling { get; set; }

	public override string ToString()
	{
		return string.Format("{0} request={1} response={2} ms={3} result={4} code={5} sampling={6}",
			InterfaceName, RequestSize, ResponseSize, MillisecondsConsume, ResultType, ReturnCode, Sampling);
	}
}

public class MtaService
{
	/// <summary>
	/// Each enum declares just one of the several values the SDK's enum has.
	/// </summary>
	public enum MTAStatReportStrategy { INSTANT = 1 }
	public enum MTAStatLogLevel { DEBUG = 3 }

	static readonly string mid = Guid.NewGuid().ToString("N");

	public static void SetDebugEnable(bool enable) { Log("SetDebugEnable", enable); }
	public static void SetCustomUserId(string userId) { Log("SetCustomUserId", userId); }
	public static void SetInstallChannel(string channel) { Log("SetInstallChannel", channel); }
	public static void SetStatSendStrategy(MTAStatReportStrategy strategy) { Log("SetStatSendStrategy", strategy); }
	public static void StartStatServiceWithAppKey(string appKey) { Log("StartStatServiceWithAppKey", appKey); }
	public static void ReportAppMonitorStat(MtaAppMonitor monitor) { Log("ReportAppMonitorStat", monitor); }
	public static void ReportUserException(string name, string stack) { Log("ReportUserException", name, stack); }
	public static void ReportCrash(string name, string stack) { Log("ReportCrash", name, stack); }
	public static void printLog(MTAStatLogLevel level, string tag, string message) { Log("printLog", level, tag, message); }
	public static void TrackBeginPage(string page) { Log("TrackBeginPage", page); }
	public static void TrackEndPage(string page) { Log("TrackEndPage", page); }
	public static void TrackCustomKVEvent(string eventId, Dictionary<string, string> properties) { Log("TrackCustomKVEvent", eventId, Format(properties)); }
	public static void TrackCustomBeginKVEvent(string eventId, Dictionary<string, string> properties) { Log("TrackCustomBeginKVEvent", eventId, Format(properties)); }
	public static void TrackCustomEndKVEvent(string eventId, Dictionary<string, string> properties) { Log("TrackCustomEndKVEvent", eventId, Format(properties)); }

	// Custom properties come from the MTA server, which is never reached: none is known.
	public static string GetCustomProperty(string key)
	{
		Log("GetCustomProperty", key);
		return null;
	}

	// Speed tests reach the listed hosts, which no run calls: the request is only logged.
	public static void TestSpeed(Dictionary<string, int> domainPortMap) { Log("TestSpeed", Format(domainPortMap)); }

	public static string GetMid()
	{
		Log("GetMid");
		return mid;
	}

	static string Format<T>(Dictionary<string, T> map)
	{
		return map == null ? "null" : "{" + string.Join(", ", map.Select(p => p.Key + "=" + p.Value).ToArray()) + "}";
	}

	static void Log(string call, params object[] args)
	{
		Debug.Log("MtaService." + call + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()).ToArray()) + ")");
	}
}
