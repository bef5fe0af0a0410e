/*
 * Plays music and sound effects for sounds described by SoundInfoPO rows. Create preloads every
 * sound with a positive poolsize into a PoolManager pool, and GetSound spawns from that pool or
 * loads a standalone prefab otherwise. Sounds with repeatType 3 are kept in a keyed cache, so
 * replaying them refreshes the existing node instead of spawning another. Background music keeps
 * one node and crossfades when a different id is requested. The on/off flags live in Constant and
 * are broadcast with "audio_update_off".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary> 音效管理器 /// </summary>
public class AudioManager : SingletonManagerBase<AudioManager>
{
    /// <summary>
    /// The old track fades for BG_VOLUME_SMALL_TIME seconds, and the coroutine waits that same time
    /// before releasing it; the new track's Play receives BG_VOLUME_MAX_TIME, while the first track
    /// gets 0.
    /// </summary>
    private const float BG_VOLUME_SMALL_TIME = 0.25f;
    private const float BG_VOLUME_MAX_TIME = 0.25f;

    /// <summary>
    /// Null until the first PlayBGM; after that it always holds the current track.
    /// </summary>
    private SoundNode _bgSoundNode;

    private PathologicalGames.SpawnPool pool;
    private string poolName;

    /// <summary> 特殊声音缓存器 /// </summary>
    private Dictionary<int, SoundNode> _soleSoundNodePool = new Dictionary<int, SoundNode>();
    /// <summary>
    /// Pairs a sound's config with its loaded prefab so Create can register the pool once the pool
    /// exists.
    /// </summary>
    private struct SoundObjMemory
    {
        public SoundInfoPO inf;
        public GameObject memory;
    }
    /// <summary>
    /// Keyed by sound id and holding only sounds with a positive poolsize whose prefab loaded;
    /// GetSound uses membership here to choose pooled spawning.
    /// </summary>
    Dictionary<int, SoundObjMemory> soundPool = new Dictionary<int, SoundObjMemory>();
    /// <summary>
    /// Runs as a coroutine. It gathers pooled sounds first, waits 0.1 seconds, then creates the
    /// pool and registers one prefab pool per entry. It must finish before any pooled id is played,
    /// since GetSound spawns from pool.
    /// </summary>
    public IEnumerator Create()
    {
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<SoundInfoPO>();
        foreach (SoundInfoPO po in dic.Values)
        {
            if (po.poolsize <= 0)
            {
                continue;
            }
            GameObject go = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(po.resId);
            if (go == null)
            {
                continue;
            }
            SoundObjMemory memory;
            memory.inf = po;
            memory.memory = go;
            soundPool.Add(po.id, memory);
        }
        yield return new WaitForSeconds(0.1f);
        CreatePool();
        foreach (SoundObjMemory po in soundPool.Values)
        {
            AddPool(po.memory, po.inf.poolsize);
        }
    }


    protected override void Awake()
    {
        base.Awake();
        // Ensures the manager's object carries an AudioListener, adding one only if none is
        // present.
        BXMonoUtil.GetOrAddComponent<AudioListener>(this.gameObject);
    }

    /// <summary> 播放背景音乐 /// </summary>
    public static void PlayBGM(SoundId id)
    {
        GetInstance()._PlayBGM(id);
    }

    /// <summary> 更新背景音乐开关 /// </summary>
    public static void SetBGMOff()
    {
        GetInstance()._UpdateBGMOff();
    }

    public static void SetSoundOff()
    {
        GetInstance()._UpdateSoundOff();
    }

    /// <summary> 播放音效 /// </summary>
    /// <returns> 播放一次性则返回空 / </returns>
    public static SoundNode PlaySound(SoundId id, int soleId = 0)
    {
        return GetInstance()._PlaySound(id, soleId);
    }


    /// <summary>
    /// A cached repeatType 3 node is refreshed with ReSoleTime and not restarted; any other request
    /// gets a new node played from 0. The node is returned in both cases.
    /// </summary>
    private SoundNode _PlaySound(SoundId id, int soleId = 0)
    {
        SoundNode sound = GetSoleSound(id, soleId);
        //特殊音效
        if (sound != null)
        {
            sound.ReSoleTime();
        }
        else
        {
            sound = GetSound(id, soleId);
            sound.Play(0);
        }
        return sound;
    }

    /// <summary> 从仓库中获取音效 /// </summary>
    private SoundNode GetSoleSound(SoundId id, int soleId = 0)
    {
        SoundNode node = null;
        // The key is the sound id plus soleId, the same sum GetSound uses when registering and
        // RemoveSoleSound uses when removing.
        int key = (int)id + soleId;
        _soleSoundNodePool.TryGetValue(key, out node);
        return node;
    }

    /// <summary>
    /// After removal, the next PlaySound with this id and soleId creates and caches a fresh node.
    /// </summary>
    public void RemoveSoleSound(SoundId id, int soleId = 0)
    {
        int key = (int)id + soleId;
        if (_soleSoundNodePool.ContainsKey(key))
        {
            _soleSoundNodePool.Remove(key);
        }
    }

    private void _PlayBGM(SoundId id)
    {
        if (_bgSoundNode == null)
        {
            _bgSoundNode = GetSound(id);
            _bgSoundNode.Play(0);
        }
        else
        {
            ChangeBGM(id);
        }
    }

    /// <summary> 变更背景音乐 /// </summary>
    /// <param name="id"></param>
    private void ChangeBGM(SoundId id)
    {
        SoundId currentID = (SoundId)_bgSoundNode.Info.id;
        // Requesting the track already playing leaves it untouched, with no fade or restart.
        if (currentID == id)
        {
            return;
        }
        StartCoroutine(StartChangeBGM(id));

    }

    /// <summary>
    /// The current track fades out, is released after the fade time, and the new one is fetched and
    /// started with its own fade time.
    /// </summary>
    private IEnumerator StartChangeBGM(SoundId id)
    {
        _bgSoundNode.VolumeSmall(BG_VOLUME_SMALL_TIME);
        yield return new WaitForSeconds(BG_VOLUME_SMALL_TIME);
        _bgSoundNode.Release();
        _bgSoundNode = null;
        _bgSoundNode = GetSound(id);
        _bgSoundNode.Play(BG_VOLUME_MAX_TIME);
    }


    private void _UpdateBGMOff()
    {
        // A missing setting falls back to 0, which means off; listeners learn of the change
        // through "audio_update_off".
        int isMusicOn = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting(SettingType.music, 0);
        Constant.IsBGMOn = (isMusicOn != 0) ? true : false;
        NotificationCenter.DefaultCenter().PostNotification("audio_update_off");
    }


    private void _UpdateSoundOff()
    {
        int isSoundOn = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting(SettingType.sound, 0);
        Constant.IsSoundOn = (isSoundOn != 0) ? true : false;
        NotificationCenter.DefaultCenter().PostNotification("audio_update_off");
    }


    /// <summary> 获取一个声音 /// </summary>
    private SoundNode GetSound(SoundId id, int soleId = 0)
    {
        SoundObjMemory memory;
        int key = (int)id;
        Transform sound;
        SoundInfoPO po;
        // Pooled ids are spawned at the origin from the pool. Others are loaded as a standalone
        // prefab marked DontDestroyOnLoad, so they survive scene changes without the pool.
        if (soundPool.TryGetValue(key, out memory))
        {
            sound = Spawn(memory.memory, Vector3.zero);
            po = memory.inf;
        }
        else
        {
            po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<SoundInfoPO>(key);
            ResPrefabId go = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(po.resId);
            sound = go.transform;
            BXMonoUtil.GetOrAddComponent<DontDestroyOnLoad>(go.gameObject);
        }
        SoundNode node = BXMonoUtil.GetOrAddComponent<SoundNode>(sound.gameObject);
        node.SetSoundInf(po, soleId);
        // repeatType 3 nodes are cached under id plus soleId; _PlaySound checks this cache first,
        // so a live entry is refreshed instead of being added again.
        if (po.repeatType == 3)
        {
            int reKey = (int)id + soleId;
            _soleSoundNodePool.Add(reKey, node);
        }
        return node;
    }

    #region 对象池
    private void CreatePool()
    {
        poolName = "audioEffect";
        pool = PathologicalGames.PoolManager.Pools.Create(poolName);
        pool.group.localPosition = new Vector3(0, 0, 0);
        pool.group.localRotation = Quaternion.identity;
        pool.dontDestroyOnLoad = true;
    }


    private void AddPool(GameObject memory, int count = 1)
    {
        PrefabPool sp = new PrefabPool(memory.transform);
        // Example: poolsize 4 preloads 4 instances over 4 frames and keeps at most 4 despawned
        // ones, culling extras after 1 second. A count of 0 or less still preloads 1, loaded in a
        // single frame. limitInstances false lets spawns exceed the preload.
        sp.preloadAmount = count < 1 ? 1 : count;
        sp.cullDespawned = true;
        sp.cullAbove = sp.preloadAmount;
        sp.cullDelay = 1;
        if (count > 1)
        {
            sp.preloadFrames = count;
        }
        sp.limitInstances = false;
        pool.CreatePrefabPool(sp);
    }



    /// <summary> 不要指定父亲 /// </summary>
    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        // Spawned without a parent, so the instance keeps the pool's placement until a caller
        // reparents it.
        Transform sound = pool.Spawn(memory, pos, Quaternion.identity);
        return sound;
    }

    public void DesParent(Transform obj)
    {
        obj.SetParent(pool.gameObject.transform);
    }

    public void Despawn(Transform obj)
    {
        // The instance is reparented under the pool object before despawning, so a sound a caller
        // attached elsewhere returns to the pool's hierarchy.
        DesParent(obj);
        pool.Despawn(obj);
    }

    /// <summary> 回收所有物品 /// </summary>
    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        DespawnAll();
        // Everything is despawned first and the pool is then destroyed by the name set in
        // CreatePool; a later spawn needs CreatePool to run again.
        PathologicalGames.PoolManager.Pools.Destroy(string.Empty + poolName);
    }
    #endregion
}
