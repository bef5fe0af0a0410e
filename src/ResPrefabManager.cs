/*
 * Loads prefabs named by the resource table and clones them, tagging every clone with a
 * ResPrefabId component. The tag records the table id, a running serial number and the clone
 * itself. The GetPrefab overloads all funnel into the clone step. GetToMemory returns the loaded
 * asset without cloning it, and Dispose destroys only objects that carry the tag.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
///资源加载 生成控制器加上ResPrefabId
/// 方便代码调用
/// </summary>
public class ResPrefabId : MonoBehaviour
{
    public int resId;
    /// <summary>
    /// Serial taken from the static counter: the first clone gets 0, the next gets 1, counting
    /// across all resource ids.
    /// </summary>
    public int uuid;
    /// <summary>
    /// The clone's own GameObject, so callers can reach it from the returned component.
    /// </summary>
    public GameObject obj;
}

public class ResPrefabManager : SingletonManagerBase<ResPrefabManager>
{
    private static int uuid = 0;
    
 
    /// <summary>
    /// 获取预制体
    /// </summary>
    /// <param name="resId"></param>
    /// <returns></returns>
    public ResPrefabId GetPrefab(int resId)
    {
        return GetPrefab(resId, Vector3.zero, Quaternion.identity);
    }

    public ResPrefabId GetPrefab(int resId, Vector3 pos)
    {
        return GetPrefab(resId,pos,Quaternion.identity);
    }

    public ResPrefabId GetPrefab(int resId,Vector3 pos,Quaternion rotation)
    {
        ResPrefabeInfoPO resInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ResPrefabeInfoPO>(resId);
        string ab = resInfo.bundleName;
        // The asset path is the table's path followed by its prefab name, loaded from the named
        // bundle.
        string path = resInfo.path + resInfo.prefabName;
        GameObject memory = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(path, ab, ResourceScope.All);
        return GetPrefab(memory, resId, pos, rotation);
    }

    /// <summary>
    /// 克隆预制体
    /// </summary>
    /// <param name="memory"></param>
    /// <param name="resId"></param>
    /// <param name="pos"></param>
    /// <param name="rotation"></param>
    /// <returns></returns>
    public ResPrefabId GetPrefab(GameObject memory,int resId, Vector3 pos, Quaternion rotation)
    {
        GameObject clone = Object.Instantiate(memory, pos, rotation);
        // Reuses a ResPrefabId the prefab already carries, or else adds one.
        ResPrefabId resPrefabId = BXMonoUtil.GetOrAddComponent<ResPrefabId>(clone);
        resPrefabId.resId = resId;
        resPrefabId.uuid = uuid;
        resPrefabId.obj = clone;
        uuid++;
        return resPrefabId;
    }

    /// <summary>
    /// 销毁预制体
    /// </summary>
    /// <param name="obj"></param>
    public void Dispose(GameObject obj)
    {
        ResPrefabId resPrefabId = obj.transform.GetComponent<ResPrefabId>();
        // Objects without the tag are logged and left alive.
        if (resPrefabId == null)
        {
            Debug.LogError("Dispose Error!"+obj.name);
            return;
        }
        GameObject.Destroy(obj);
    }



    public GameObject GetToMemory(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabeInfoPO resInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ResPrefabeInfoPO>(resId);
        // A missing row is logged here, and the field read below then throws; the one-argument
        // overload catches that.
        if(resInfo == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
        }
        string ab = resInfo.bundleName;
        string path = resInfo.path + resInfo.prefabName;
        GameObject memory = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(path, ab, ResourceScope.All);
        return memory;
    }

    public GameObject GetToMemory(int resId)
    {
        // Any exception from the lookup or the load is logged with the id and turned into null.
        try
        {
            return GetToMemory(resId, Vector3.zero, Quaternion.identity);
        }
        catch(Exception)
        {
            Debug.LogError("GetToMeory:"+resId+"未找到!");
        }
        return null;
    }

}
