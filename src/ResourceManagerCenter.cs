using UnityEngine;

public enum ResourceLoaderType
{
	TypeResources,
}

/// <summary>
/// How long a loaded asset is kept: All keeps it for the whole game.
/// </summary>
public enum ResourceScope
{
	All,
}

/// <summary>
/// Loads assets by their path under Resources. The bundle name tells which asset bundle holds the
/// asset when bundles are used; loading through Resources does not need it.
/// </summary>
public class ResourceManagerCenter : SingletonManagerBase<ResourceManagerCenter>
{
	private ResourceLoaderType _loaderType;

	public void Init(ResourceLoaderType loaderType)
	{
		_loaderType = loaderType;
	}

	/// <summary>
	/// Returns null, with an error logged, when no asset of type T is at the path.
	/// </summary>
	public T LoadAssetToMemory<T>(string path, string bundleName, ResourceScope scope) where T : Object
	{
		T asset = null;
		switch (_loaderType)
		{
			case ResourceLoaderType.TypeResources:
				asset = Resources.Load<T>(path);
				break;
		}
		if (asset == null)
		{
			Debug.LogError("LoadAssetToMemory not found|" + path + "|" + bundleName);
		}
		return asset;
	}
}
