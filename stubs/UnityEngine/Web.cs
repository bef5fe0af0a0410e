// Stand-in for UnityEngine.WWW and AssetBundle: http(s) through WebClient to the server that BestHTTP.HTTPManager.ServerBase names, file:// and plain paths read from disk.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		internal readonly byte[] data;
		internal AssetBundle(byte[] data) { this.data = data; }
		/// <summary>
		/// The flag is ignored here; in Unity, true also destroys the objects loaded from the
		/// bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { DestroyImmediate(this); }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly WebClient client;
		volatile bool done;
		byte[] data;
		AssetBundle bundle;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				client = new WebClient();
				client.DownloadDataCompleted += (sender, e) =>
				{
					if (e.Cancelled) error = "aborted";
					else if (e.Error != null) error = e.Error.Message;
					else data = e.Result;
					done = true;
				};
				client.DownloadDataAsync(BestHTTP.HTTPManager.Redirect(new Uri(url)));
				return;
			}
			try { data = File.ReadAllBytes(url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url); }
			catch (Exception e) { error = e.Message; }
			done = true;
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public override bool keepWaiting { get { return !done; } }
		public string error { get; private set; }
		public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		/// <summary>
		/// Any downloaded bytes become a bundle, whereas Unity gives null for data that is not a
		/// valid bundle.
		/// </summary>
		public AssetBundle assetBundle { get { return bundle ?? (bundle = done && data != null ? new AssetBundle(data) : null); } }

		public void Dispose()
		{
			if (client == null) return;
			if (!done) client.CancelAsync();
			client.Dispose();
		}
	}
}
