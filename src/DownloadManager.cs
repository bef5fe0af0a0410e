using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Fetches ResourceManager's bundle files from the download root, one WWW per file, and keeps the
/// bundle dependency lists read from the BM.data file (JSON: bundle name to the bundles it needs).
/// </summary>
public class DownloadManager : MonoBehaviour
{
	private static DownloadManager _instance;
	private string _downloadRootUrl = string.Empty;
	private Dictionary<string, WWW> _loading = new Dictionary<string, WWW>();
	private Dictionary<string, WWW> _loaded = new Dictionary<string, WWW>();
	private Dictionary<string, List<string>> _dependLists = new Dictionary<string, List<string>>();

	public static DownloadManager Instance
	{
		get { return _instance; }
	}

	public string DownloadRootUrl
	{
		get { return _downloadRootUrl; }
	}

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// The files are fetched from this machine's package folder.
	/// </summary>
	public void initRootUrl()
	{
		_downloadRootUrl = "file:///" + Application.streamingAssetsPath + "/PackageBundles/Android/";
	}

	public IEnumerator LoadLocalOutDatas(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			_dependLists = JsonMapper.ToObject<Dictionary<string, List<string>>>(www.text);
		}
		else
		{
			Debug.LogError("LoadLocalOutDatas error|" + url + "|" + www.error);
		}
		www.Dispose();
	}

	public List<string> getDependList(string bundleName)
	{
		List<string> list;
		if (!_dependLists.TryGetValue(bundleName, out list))
		{
			list = new List<string>();
		}
		return list;
	}

	public void StartDownload(string fileName)
	{
		StartCoroutine(Download(fileName));
	}

	private IEnumerator Download(string fileName)
	{
		WWW www = new WWW(_downloadRootUrl + fileName);
		_loading[fileName] = www;
		yield return www;
		_loading.Remove(fileName);
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("download error|" + fileName + "|" + www.error);
		}
		_loaded[fileName] = www;
	}

	/// <summary>
	/// Null until the file's download has ended.
	/// </summary>
	public WWW GetWWW(string fileName)
	{
		WWW www;
		_loaded.TryGetValue(fileName, out www);
		return www;
	}

	/// <summary>
	/// The share of the files whose download has ended, from 0 to 1.
	/// </summary>
	public float ProgressOfBundles(string[] fileNames)
	{
		if (fileNames.Length == 0)
		{
			return 1f;
		}
		int done = 0;
		foreach (string fileName in fileNames)
		{
			if (_loaded.ContainsKey(fileName))
			{
				done++;
			}
		}
		return (float)done / fileNames.Length;
	}

	public void DisposeWWW(string fileName)
	{
		WWW www;
		if (_loaded.TryGetValue(fileName, out www))
		{
			www.Dispose();
			_loaded.Remove(fileName);
		}
	}
}
