// Stand-in for UnityEngine.AndroidJavaObject: the Android runtime is absent, so calls are logged and answer defaults (the maker's SDK calls go to its stand-in).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Log("Call", methodName, args); }
		public void CallStatic(string methodName, params object[] args)
		{
			Log("CallStatic", methodName, args);
			// The maker's SDK, which the activity hands these calls to, has a stand-in.
			if (methodName == "notifySdkUnified") Servers.ChannelSdk.Notify((string)args[0]);
		}

		// A Java object field stands for an object of its own, whose calls are logged too.
		public T GetStatic<T>(string fieldName)
		{
			Log("GetStatic", fieldName, new object[0]);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}

		void Log(string kind, string member, object[] args)
		{
			Debug.Log("[Android] " + className + "." + kind + "(" + member + (args.Length > 0 ? ", " + string.Join(", ", args) : "") + "): no Android runtime");
		}

		public void Dispose() { }
	}
}
