// Stand-in for UnityEngine.Application, SystemInfo and Screen: folders, network state and the log event.
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void RaiseLog(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }

		static string persistentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "persistent");
		// Settable so that each test can use a fresh folder; created when first asked for.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(persistentPath); return persistentPath; }
			set { persistentPath = value; }
		}
		public static string dataPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
		public static string streamingAssetsPath { get; set; } = Path.Combine(dataPath, "StreamingAssets");
		public static bool isEditor { get { return false; } }

		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		// The player quits at the end of the frame (EngineLoop.HasQuit tells the host).
		public static void Quit() { EngineLoop.quitRequested = true; }
	}

	public static class SystemInfo
	{
		// Unity's is a hash that stays the same on one device.
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (MD5 md5 = MD5.Create())
					return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).Replace("-", "").ToLowerInvariant();
			}
		}
	}

	public static class Screen
	{
		// The game's design size, a portrait phone screen.
		public static int width { get; private set; } = 750;
		public static int height { get; private set; } = 1334;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}
}
