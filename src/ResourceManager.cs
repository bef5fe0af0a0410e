/*
 * Keeps downloadable resources current and loads asset bundles. downLoadVersionFile reads the
 * local version manifest, from the persistent sandbox copy if one exists and otherwise from
 * streaming assets, and compares it with the server's version string. On a mismatch it fetches the
 * remote manifest, lists the changed files, downloads them one at a time into the sandbox folder,
 * and saves the remote manifest once all of them succeed. BM.data is then loaded from the sandbox
 * or streaming assets. Bundles are loaded through WWW, dependencies first, and cached by name
 * until released. State and progress are posted through NotificationCenter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using System.IO;

public class ResourceManager : MonoBehaviour {
	/// <summary>
	/// Set lazily by Instance, independently of SingletonManagerBase.
	/// </summary>
	private static ResourceManager _instance = null;
	
	public const string NOTIFY_DOWNLOAD_RESOURCE = "download_state";
	public const string NOTIFY_DOWNLOAD_PROGRESS = "download_progress";

	//为了能读取本地文件把异步加载做增量支持 1.8.0_b140730
	public static string PACKAGE_RESOURCE_SOURCE_PATH = Application.persistentDataPath +"/AssetBundlePackage/";

	public static bool isTestLoadAssetBundle = true;
	
	private const string SERVER_URL = "http://metrics.service.example:8080/gm";
	private const string OPERATION_ACTION = "http://metrics.service.example:8080/gm/statistics_version/api_version";
	
	private const string versionFileName = "ResVersion";
	private const string VERSION_SUFFIX = ".json";
	
	/// <summary>
	/// Server version string kept by downLoadVersionFile, later stamped into the saved manifest.
	/// </summary>
	private string version;
	
	private VersionFileBean localVersionFile;
	private VersionFileBean remoteVersionFile;
	
	/// <summary>
	/// Names exactly as requested from the server and written to disk, rebuilt by
	/// chekNeedUpdateFiles.
	/// </summary>
	private List<string> updateFiles = new List<string>();

	private float rateOfProgress;
	private bool isUpdateOver;

	/// <summary>
	/// Prepended to absolute sandbox paths to form a WWW file URL.
	/// </summary>
	private static string SANDBOX_STREAMING_PATH_ROOT { get {
			string returnValue = "file:///";
			return returnValue;
		} }
	
	/// <summary>
	/// Empty, so streaming asset paths are passed to WWW unchanged.
	/// </summary>
	private static string LOCAL_STREAMING_PATH_ROOT { get {
			string returnValue = string.Empty;
			return returnValue;
		} }
	
	
	/*
	 * 外部获取下载进度
	 */
	public float RateOfProgress{get{return rateOfProgress;}}
	/*
	 * 外部判断资源的更新是否已经完成
	 */
	public bool IsUpdateOver{ get{ return isUpdateOver;}}
	
	/// <summary>
	/// Reuses a ResourceManager already in the scene, or else creates one parented under
	/// StaticManagerRoot.
	/// </summary>
	public static ResourceManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(ResourceManager)) as ResourceManager;
				if (_instance==null) {
					GameObject obj = new GameObject("ResourceManager");
					_instance = obj.AddComponent<ResourceManager>();
					StaticManagerRoot.Instance.AddChild(obj.transform);
				}
			}
			
			return _instance;
		}		
	}
	
	void Start () {
	}
	
	public void syncVersionFromServer(){
		// Adds a DownloadManager to this same GameObject and has it set up its root URL.
		DownloadManager down = gameObject.AddComponent<DownloadManager>();
		down.transform.parent = this.transform;
		down.initRootUrl();

	}	
	
	private void startLoadLocalFilesCoroutine(){
		//load default files
		StartCoroutine(LoadLocalFiles());
	}
	
	/// <summary>
	/// Resolves BM.data, preferring the sandbox copy, and waits until DownloadManager has loaded
	/// it.
	/// </summary>
	IEnumerator LoadLocalFiles(){
		string bmDataUrl = getFileBundlePath("BM", ".data");
		yield return StartCoroutine(DownloadManager.Instance.LoadLocalOutDatas(bmDataUrl));
	}
	
	#region 加载版本文件
	/// <summary>
	/// Example: local manifest "1.2" and server "1.3" differ, so downVersioninfo is posted and the
	/// changed files are downloaded before BM.data is loaded.
	/// </summary>
	private IEnumerator downLoadVersionFile(string serverVer){
		
		version = serverVer;
		if(checkFileInSandboxExits(versionFileName, VERSION_SUFFIX)){
			//从可读写目录加载版本信息
			yield return StartCoroutine(loadVersionFileFromSandbox());
		}else{
			//从资源目录加载版本信息
			yield return StartCoroutine(loadVersionFileFromLocal());
		}
		// Compares by exact string equality, so any difference in the text triggers a download.
		if (localVersionFile.version.Equals(serverVer)) {
			//可读写目录已经是最新的文件了，直接从本地目录加载BM
			yield return StartCoroutine(LoadLocalFiles());
		}else{
			NotificationCenter.DefaultCenter().PostNotification(NOTIFY_DOWNLOAD_RESOURCE, VerCheckState.downVersioninfo);
			
			//从远端下载约定的文件
		yield return StartCoroutine(doDownLoadFiles());	
		//加载文件
		yield return StartCoroutine(LoadLocalFiles());
		}
	}

	/*
	 * 从资源文件下载最新版本信息
	 */
	private IEnumerator loadVersionFileFromLocal(){
		string path = getLocalFilePath(versionFileName, VERSION_SUFFIX);
		// Coroutines cannot return values, so the parsed manifest comes back through this
		// callback.
		yield return StartCoroutine(loadVersionFile(LOCAL_STREAMING_PATH_ROOT + path, (VersionFileBean value)=>{
			localVersionFile = value;
		}));
	}

	/*
	 * 从可读写目录下载最新版本信息
	 */
	private IEnumerator loadVersionFileFromSandbox(){
		string path = getSandboxFilePath(versionFileName, VERSION_SUFFIX);
		yield return StartCoroutine(loadVersionFile(SANDBOX_STREAMING_PATH_ROOT + path , (VersionFileBean value)=>{
			localVersionFile = value;
		}));
	}

	/*
	 * 从服务器获取版本信息
	 */
	private IEnumerator loadVesrionFileFromServer(){
		string path = DownloadManager.Instance.DownloadRootUrl + "ResVersion.json";
		Debug.Log("path===="+path);
		yield return StartCoroutine(loadVersionFile(path, (VersionFileBean value)=>{
			this.remoteVersionFile = value;
		}));
	}
	
	/// <summary>
	/// Reads the whole response as UTF-8, parses it with LitJson into a VersionFileBean, and passes
	/// the result to the callback even when it is null.
	/// </summary>
	private IEnumerator loadVersionFile(string path, System.Action<VersionFileBean> result){
		WWW www = new WWW(path);
		yield return www;
		byte[] datas = www.bytes;
		string jsonStr = System.Text.Encoding.UTF8.GetString(datas,0,datas.Length);
		VersionFileBean versionFile = JsonMapper.ToObject<VersionFileBean>(jsonStr);
		if(null == versionFile){
			Debug.LogWarning("reading version file error!");
		}
		result(versionFile);
		www.Dispose();
	}
	
	/// <summary>
	/// Writes the remote manifest into the sandbox, replacing any earlier copy, so the next
	/// comparison starts from what was downloaded.
	/// </summary>
	private void SaveVersionFile(){
		if(null == remoteVersionFile){
			Debug.LogWarning("remote version file not exits!");
			return;
		}
		bool isExists = Directory.Exists(PACKAGE_RESOURCE_SOURCE_PATH);
		if (!isExists) {
			Directory.CreateDirectory (PACKAGE_RESOURCE_SOURCE_PATH);
			Debug.Log ("create directory : " + PACKAGE_RESOURCE_SOURCE_PATH);
		}
		
		string path = getSandboxFilePath(versionFileName, VERSION_SUFFIX);
		FileInfo fileInfo = new FileInfo(path);
		if (File.Exists (path)) {
			File.Delete(path);
		}
		
		// Stamping the server's version string makes the next downLoadVersionFile comparison match
		// and skip downloading.
		remoteVersionFile.version = version;
		string jsonStr = JsonMapper.ToJson(remoteVersionFile);
		byte[] datas = System.Text.Encoding.UTF8.GetBytes(jsonStr);
		File.WriteAllBytes(path, datas);
	}
	#endregion
	
	#region 下载整包资源
	
	/// <summary>
	/// _downloadPath must be set before beginDownLoadFiles builds its URLs. The manifest is saved
	/// only when every file arrived, so after a failed download the old manifest stays and the next
	/// run retries.
	/// </summary>
	private IEnumerator doDownLoadFiles(){
		_downloadPath = DownloadManager.Instance.DownloadRootUrl;
		yield return StartCoroutine(loadVesrionFileFromServer());
		if(this.chekNeedUpdateFiles()){	
			NotificationCenter.DefaultCenter().PostNotification(NOTIFY_DOWNLOAD_RESOURCE, VerCheckState.downFile);		
			
			//一次加载一份
			yield return StartCoroutine(beginDownLoadFiles());
			//保存版本文件
			if(allFilesDownloaded){
				SaveVersionFile();
			}
		}
	}
	/// <summary>
	/// Downloads files in order and posts progress as 1 minus remaining/total; with 4 files, the
	/// first success leaves 3 remaining, giving 0.25. Any error breaks the loop with files still
	/// remaining, which clears allFilesDownloaded.
	/// </summary>
	private IEnumerator beginDownLoadFiles(){
		NotificationCenter.DefaultCenter().PostNotification(NOTIFY_DOWNLOAD_PROGRESS, (float)0);
		int updateNum = this.updateFiles.Count;
		int updateCount = updateNum;
		for(int i=0;i<updateNum;i++)
		{
			string tempFileName=this.updateFiles[i];
			
			WWW www = new WWW(_downloadPath+tempFileName);
			yield return www;
			if(www.error != null && www.error.Length > 0){
				Debug.LogError("download package error "+www.error);
				break;
			}
			// An empty body writes nothing but still counts as completed.
			if(www.bytes.Length > 0){
				try{
					//in case the target directory not exists
					bool isExists = Directory.Exists (PACKAGE_RESOURCE_SOURCE_PATH);
					if (!isExists) {
						Directory.CreateDirectory (PACKAGE_RESOURCE_SOURCE_PATH);
						Debug.Log ("create directory : " + PACKAGE_RESOURCE_SOURCE_PATH);
					}
				
					string path = PACKAGE_RESOURCE_SOURCE_PATH + tempFileName;
					// Rejects names that resolve outside the package folder, such as "../x.bytes".
					if (!isInsidePackageFolder (path)) {
						Debug.LogError("download package error invalid file name "+tempFileName);
						break;
					}
					FileInfo fileInfo = new FileInfo (path);
					//in case the file existed
					if (File.Exists (path)) {
						File.Delete (path);
					}
				
					File.WriteAllBytes (path, www.bytes);
				
				}catch(Exception error){
					Debug.LogError("download package error "+error.Message);
					break;
				}
			}
			updateCount=updateCount-1;
			NotificationCenter.DefaultCenter().PostNotification(NOTIFY_DOWNLOAD_PROGRESS,((float)1-(float)updateCount/(float)updateNum));
			
			www.Dispose();
		}
		allFilesDownloaded = updateCount == 0;
	}
	#endregion
	#region 多线程下载
	/// <summary>
	/// Parallel variant: starts every file through DownloadManager, then polls each frame until
	/// GetWWW returns non-null for every name. It then disposes them, marks the update over, and
	/// saves the manifest.
	/// </summary>
	private IEnumerator startDownLoadFiles(){
		//load in different coroutine :)
		foreach (string fileName in updateFiles) {
			DownloadManager.Instance.StartDownload(fileName);
		}
		
		bool downLoadSucceed = false;
		do{
			downLoadSucceed = true;
			foreach (string fileName in updateFiles) {
				WWW www = DownloadManager.Instance.GetWWW(fileName);
				if(null == www){
					downLoadSucceed = false;
				}
			}
			rateOfProgress = DownloadManager.Instance.ProgressOfBundles(updateFiles.ToArray());
			Debug.Log("download' Progress "+rateOfProgress);
			NotificationCenter.DefaultCenter().PostNotification(NOTIFY_DOWNLOAD_PROGRESS, rateOfProgress);
			yield return null;
		}while(!downLoadSucceed);
		
		foreach (string fileName in updateFiles) {
			DownloadManager.Instance.DisposeWWW(fileName);
		}
		
		//更新标示
		isUpdateOver = true;
		NotificationCenter.DefaultCenter().PostNotification(NOTIFY_DOWNLOAD_RESOURCE, VerCheckState.verCheckFinish);
		
		System.GC.Collect();
		SaveVersionFile();
	}
	#endregion
	#region 文件辅助方法
	private bool checkFileInSandboxExits(string fileName, string suffix){
		string path = getSandboxFilePath(fileName, suffix);
		if(!File.Exists(path)){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Both paths are made absolute. A trailing separator is added to the root so a sibling such as
	/// "AssetBundlePackageX" fails the prefix test, and the length test rejects the folder itself.
	/// </summary>
	private static bool isInsidePackageFolder(string path){
		string baseDir = string.IsNullOrEmpty(PACKAGE_RESOURCE_SOURCE_PATH) ? "." : PACKAGE_RESOURCE_SOURCE_PATH;
		string root = Path.GetFullPath(baseDir);
		if(!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString())){
			root += Path.DirectorySeparatorChar;
		}
		string fullPath = Path.GetFullPath(path);
		return fullPath.StartsWith(root, StringComparison.Ordinal) && fullPath.Length > root.Length;
	}
	
	private  string getSandboxFilePath(string fileName, string suffix){
		string str = PACKAGE_RESOURCE_SOURCE_PATH+fileName+suffix;
		return str;
	}
	
	
	/// <summary>
	/// The platform folder is fixed, so this resolves to
	/// streamingAssets/PackageBundles/Android/name+suffix.
	/// </summary>
	public string getLocalFilePath(string fileName, string suffix){
		string platform = "Android";
		string path = string.Format("{0}/{1}{2}",  Application.streamingAssetsPath, "PackageBundles/"+platform+ "/"+ fileName, suffix);
		return path;
	}

	private string getABFilePath(string fileName){
		return getFileBundlePath(fileName, DATA_SUFFIX);
	}

	private string getFileBundlePath(string fileName, string suffix){
		string pathRoot = string.Empty;
		if(checkFileInSandboxExits(fileName, suffix)){
			pathRoot = SANDBOX_STREAMING_PATH_ROOT+ getSandboxFilePath(fileName,suffix);
			Debug.Log("sandbox file path===="+pathRoot);
		}else{
			pathRoot = LOCAL_STREAMING_PATH_ROOT+ getLocalFilePath(fileName, suffix);
			Debug.Log("local file path===="+pathRoot);
		}
		return pathRoot;
	}

	private const string DATA_SUFFIX = ".bytes";

	private string _serverVer;
	private string _downloadPath;
	private bool allFilesDownloaded;
    /// <summary>
    /// 检查并生成需要更新文件名字的集合
    /// </summary>
    /// <returns><c>true</c>, 需要更新, <c>false</c>不需要更新</returns>
    private bool chekNeedUpdateFiles()
	{
		if(remoteVersionFile == null){
			return false;
		}
		updateFiles.Clear();
		List<FileBean> srs = remoteVersionFile.files;
		foreach (var sr in srs) {
			if(isNewVersionFile(sr)){
				if(sr.fileName.Equals("BM.data"))
					{
						updateFiles.Add(sr.fileName);
					}else{
						updateFiles.Add(sr.fileName+DATA_SUFFIX);
					}
				
			}
		}
		
		if(updateFiles.Count <= 0){
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// A file counts as new when there is no local manifest, when the local manifest lacks its
	/// name, or when the versions differ; the first local entry with that name decides.
	/// </summary>
	private bool isNewVersionFile(FileBean file){
		if(localVersionFile == null){
			return true;
		}
		List<FileBean> srs = localVersionFile.files;
		foreach (var sr in srs) {
			string fileName = sr.fileName;
			if(!fileName.Equals(file.fileName) ) continue;
			if(file.version != sr.version){
				return true;
			}else{
				return false;
			}
		}
		return true;
	}
	
	#endregion
	
	
	#region 资源管理	
	/// <summary>
	/// Loaded bundles keyed by name, filled by loadAssetBundle and emptied by the release methods.
	/// </summary>
	private Dictionary<string,AssetBundle> assertBundls = new Dictionary<string, AssetBundle>();
	
	/// <summary>
	/// Loads missing dependencies first, then the bundle itself unless it is already cached. The
	/// check is repeated after the wait because another coroutine may have cached the same name in
	/// the meantime.
	/// </summary>
	public IEnumerator loadAssetBundle(string bundleName){
		{
			string bundlePath = string.Empty;
			WWW www = null;
			List<string> dependList = DownloadManager.Instance.getDependList(bundleName);
			foreach (string dependFile in dependList) {
				if(assertBundls.ContainsKey(dependFile)) continue;
				bundlePath = this.getABFilePath(dependFile);
				www = new WWW(bundlePath);
				yield return www;
				assertBundls.Add(dependFile, www.assetBundle);
				www.Dispose();
			}
		
			AssetBundle asset = getAssetBundle(bundleName);
			if(asset != null){
				yield break;
			}

		bundlePath = getABFilePath(bundleName);
		www = new WWW(bundlePath);
		yield return www;
		AssetBundle assetnew = getAssetBundle(bundleName);
		if(assetnew != null){
			Debug.LogError("Repeated loading :"+bundleName);
			yield break;
		}
		assertBundls.Add(bundleName, www.assetBundle);
		www.Dispose();
		}

	}
	
	public AssetBundle getAssetBundle(string bundleName){
		if(!assertBundls.ContainsKey(bundleName)){
			Debug.Log("This bundle is not exist! bundle name==="+bundleName);
			return null;
		}
		return assertBundls[bundleName];
	}
	
	//释放资源，用的时候在打开
	public void releaseAssetBundle(string bundleName, bool unloadAllLoadedObjects){
		if(!assertBundls.ContainsKey(bundleName)){
			return;
		}
		AssetBundle asset = assertBundls[bundleName];
		if(asset == null){
			Debug.Log("releaseAssetBundle assertBundls Null");
			return;
		}
		asset.Unload(unloadAllLoadedObjects);
		assertBundls.Remove(bundleName);
	}

	/// <summary>
	/// Unloads every non-null bundle and then empties the cache.
	/// </summary>
	public void releaseAllAssertBunld(bool unloadAllLoadedObjects){
		foreach (AssetBundle ab in assertBundls.Values) {
			if(ab != null) ab.Unload(unloadAllLoadedObjects);
		}
		assertBundls.Clear();
	}
	#endregion
}
