/*
 * Owns one PoolManager spawn pool shared by all effects. Create is a coroutine: it loads each
 * effect's prefab from the EffectInfoPO table into effectGroup, keyed by id, and waits 0.1
 * seconds. It then builds the pool and registers one prefab pool per effect, sized by poolsize.
 * Spawn calls resolve an id to its prefab and config, and instances come back through Despawn.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class EffectPoolManager : SingletonManagerBase<EffectPoolManager>
{
    private string poolName;
    /// <summary>
    /// Keyed by effect id; Dictionary.Add throws if the table yields the same id twice.
    /// </summary>
    private Dictionary<int, EffectObjMemory> effectGroup = new Dictionary<int, EffectObjMemory>();
    struct EffectObjMemory
    {
        public EffectInfoPO inf;
        public GameObject memory;
    }

    private SpawnPool pool;

    public IEnumerator Create()
    {
        var dic = PropertyManager.GetInstance().GetPrototypeDic<EffectInfoPO>();

        foreach (EffectInfoPO inf in dic.Values)
        {
            var lomdObj = ResPrefabManager.GetInstance().GetToMemory(inf.resId);
            EffectObjMemory objMemory;
            objMemory.inf = inf;
            objMemory.memory = lomdObj;
            effectGroup.Add(inf.id, objMemory);
        }
        yield return new WaitForSeconds(0.1f);
        

        CreatePool();
        foreach (var memory in effectGroup.Values)
        {
            AddPool(memory.memory, memory.inf.poolsize);
        }
    }

    //获取EffectBase脚本
    public EffectBase SpawnEffectBase(EffectId id, Vector3 pos)
    {
        EffectInfoPO inf;
        var trans = Spawn((int)id, pos, out inf);
        var effect = trans.GetComponent<EffectBase>();
        effect.Inf = inf;
        return effect;
    }

    public EffectBase SpawnEffectBase(EffectId id)
    {
        return SpawnEffectBase(id, Vector3.zero);
    }
    //获取Transform
    public Transform Spawn(EffectId id, out EffectInfoPO po)
    {
        return Spawn((int)id, out po);
    }

    public Transform Spawn(EffectId id, Vector3 pos, out EffectInfoPO po)
    {
        return Spawn((int)id, pos, out po);
    }


    public Transform Spawn(int id, out EffectInfoPO po)
    {
        return Spawn(id, Vector3.zero, out po);
    }


    public Transform Spawn(int id, Vector3 pos, out EffectInfoPO po)
    {
        EffectObjMemory memory;
        if (effectGroup.TryGetValue(id, out memory))
        {
            po = memory.inf;
            return Spawn(memory.memory, pos);
        }
        // An unknown id gives a null Transform and a null config.
        po = null;
        return null;
    }

    private void CreatePool()
    {
        poolName = "gameEffect";
        pool = PoolManager.Pools.Create(poolName);
        pool.group.localPosition = new Vector3(0, 0, 0);
        pool.group.localRotation = Quaternion.identity;
        pool.dontDestroyOnLoad = true;
    }

    private void AddPool(GameObject memory, int count = 1)
    {
        PrefabPool poolItem = new PrefabPool(memory.transform);
        // At least one instance is preloaded. Because cullDespawned is on and cullAbove equals the
        // preload amount, idle instances beyond that count are culled after the cull delay. For
        // example, poolsize 0 gives a preload of 1, and poolsize 5 keeps up to 5 idle instances.
        poolItem.preloadAmount = count < 1 ? 1 : count;
        poolItem.cullDespawned = true;
        poolItem.cullAbove = poolItem.preloadAmount;
        poolItem.cullDelay = 1;
        //预加载帧数 调整预加载帧数解决 创建时显示异常问题 雨林跑酷Adj
        if (count > 1)
        {
            // Spreads the preloading over count frames instead of creating every instance at once.
            poolItem.preloadFrames = count;
        }
        poolItem.limitInstances = false;
        pool.CreatePrefabPool(poolItem);
    }

    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        Transform spawn = pool.Spawn(memory, pos, Quaternion.identity);
        return spawn;
    }

    public void DesParent(Transform obj)
    {
        obj.SetParent(pool.transform);
    }

    public void Despawn(Transform obj)
    {
        // Reparents first, so the instance leaves whatever object it was attached to and is not
        // destroyed along with that object.
        DesParent(obj);
        pool.Despawn(obj);
    }

    //此方法不要轻易调用
    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        // Despawns everything before destroying the pool by its stored name.
        DespawnAll();
        PoolManager.Pools.Destroy("" + poolName);
    }
}
