/*
 * Loads every terrain object prototype with its prefab and keeps one PoolManager SpawnPool per
 * prototype id. Create must run first: it records all prototypes, waits a frame, then builds pools
 * only for those whose use equals 1. Spawn, Despawn and RemoveCurParent index pools by id, so they
 * throw KeyNotFoundException for any other id. Spawn returns both the instance and its prototype,
 * and Despawn and DespawnAll return instances to their pools.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using System.IO;


public class TerrainObjectPool : SingletonManagerBase<TerrainObjectPool>
{
    struct TerrainObjMemory
    {
        public TerrainObjectPO inf;
        public GameObject memory;
    }

    private Dictionary<int, TerrainObjMemory> objectList = new Dictionary<int, TerrainObjMemory>();
    private Dictionary<int, SpawnPool> pools = new Dictionary<int, SpawnPool>();

    public IEnumerator Create()
    {
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<TerrainObjectPO>();

        foreach (TerrainObjectPO po in dic.Values)
        {
            GameObject memory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(po.resId);
            // A missing prefab is only logged. The entry is still stored with a null memory, and
            // AddPool later skips it, which leaves an empty pool for that id.
            if (memory == null)
            {
                Debug.LogError("未找到地形物品表资源:" + po.resId);
            }

            TerrainObjMemory data;
            data.inf = po;
            data.memory = memory;

            // Dictionary.Add throws if two prototypes share an id.
            objectList.Add(po.id, data);
        }

        yield return 0;

        foreach (TerrainObjMemory data in objectList.Values)
        {
            if (data.inf.use == 1)
            {
                CreatePool(data.inf);
                AddPool(data.inf, data.memory, data.inf.poolsize);
            }
        }
    }

    public TerrainObjectPO GetObjectInf(int objId)
    {
        TerrainObjMemory info;
        if (!objectList.TryGetValue(objId, out info))
        {
            Debug.LogError("未找到OBJ ID:" + objId + "的物品");
            return null;
        }
        return info.inf;
    }

    public Transform Spawn(int objId, ref TerrainObjectPO infPo)
    {
        TerrainObjMemory info;
        if (!objectList.TryGetValue(objId, out info))
        {
            Debug.LogError("未找到OBJ ID:" + objId + "的物品");
            return null;
        }
        infPo = info.inf;
        // Spawns at the world origin with identity rotation.
        return Spawn(info.inf, info.memory, Vector3.zero);
    }

    public TerrainObjectPO GetObjPoFromId(int objId)
    {
        TerrainObjMemory info;
        if (!objectList.TryGetValue(objId, out info))
        {
            Debug.LogError("未找到OBJ ID:" + objId + "的物品");
            return null;
        }
        return info.inf;
    }

    private void CreatePool(TerrainObjectPO po)
    {
        string poolName = "TerainObejct_id_" + po.id;
        SpawnPool pool;
        pool = PoolManager.Pools.Create(poolName);
        pool.group.localPosition = new Vector3(0, 0, 0);
        pool.group.localRotation = Quaternion.identity;
        pool.dontDestroyOnLoad = true;

        pools.Add(po.id, pool);
    }

    private void AddPool(TerrainObjectPO po, GameObject memory, int count = 1)
    {
        if (memory == null)
        {
            Debug.LogError("创建 地形物品错误，未找到:" + po.id + "的物品");
            return;
        }
        PrefabPool prefabPool = new PrefabPool(memory.transform);
        prefabPool.preloadTime = true;
        prefabPool.preloadFrames = 1;
        // At least one instance is preloaded. Example: poolsize 4 preloads 4 instances with
        // preloadFrames also 4, while poolsize 0 or 1 preloads one over one frame.
        prefabPool.preloadAmount = count < 1 ? 1 : count;
        prefabPool.cullDespawned = false;
        prefabPool.cullAbove = prefabPool.preloadAmount;
        prefabPool.cullDelay = 5;
        prefabPool.cullMaxPerPass = 1;
        if (count > 1)
        {
            prefabPool.preloadFrames = count;
        }

        prefabPool.limitInstances = false;
        prefabPool.limitFIFO = false;
        pools[po.id].CreatePrefabPool(prefabPool);
    }

    private Transform Spawn(TerrainObjectPO po, GameObject memory, Vector3 pos)
    {
        var effect = pools[po.id].Spawn(memory, pos, Quaternion.identity);
        return effect;
    }



    public void RemoveCurParent(TerrainObject obj)
    {
        TerrainObjectPO infPo = obj.InfPo;
        obj.transform.SetParent(pools[infPo.id].transform);
    }

    public void Despawn(TerrainObject obj)
    {
        TerrainObjectPO infPo = obj.InfPo;
        // Moves the instance back under its pool's transform before despawning, undoing any
        // parenting done since spawn.
        obj.transform.SetParent(pools[infPo.id].transform);

        pools[infPo.id].Despawn(obj.transform);
    }

    public void DespawnAll()
    {
        foreach (var pool in pools.Values)
        {
            pool.DespawnAll();
        }
    }

    public void DestroyPool()
    {
        // Despawns every instance but keeps the pools and the prototype table.
        DespawnAll();
    }
}
