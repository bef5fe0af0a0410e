// Stand-in for UnityEngine.Debug: writes to the console and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Writes each log line to the console, bare for Log and prefixed with its type otherwise, and
	/// passes it on to Application.RaiseLog.
	/// </summary>
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, Environment.StackTrace); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
			Application.RaiseLog(text, stackTrace ?? "", type);
		}
	}
}
