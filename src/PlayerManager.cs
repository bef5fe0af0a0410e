// 文件功能描述 : 主角管理类

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Singleton that owns the in-game player object and the home-screen UI models, along with a
/// PathologicalGames pool holding every hero's prefabs.
/// </summary>
public class PlayerManager : SingletonManagerBase<PlayerManager>
{
    #region Field

    /// <summary>
    /// Pairs a hero's info record with one loaded prefab. Stored under either the hero's resId or
    /// its uiResId.
    /// </summary>
    private struct PlayerObjMemory
    {
        public PlayerInfoPO inf;
        public GameObject memory;
    }

    /// <summary>
    /// Model made by HUCreatePlayer and kept so HUDisposePlayer can release it. It is null when
    /// none is live.
    /// </summary>
    private UIPlayerController _homeUpgradePlayer = null;

    //当前角色
    private ResPrefabId tempPlayerPerfab = null;
    private ShadowFixed shadowFixed = null;
    /// <summary>
    /// Set by CreatePlayer. Most calls below dereference it directly, so they must follow
    /// CreatePlayer and precede ReleaseGame.
    /// </summary>
    private PlayerController playerController = null;
    private PlayerInfoPO playerInf = null;

    /// 所有角色的基本信息
    private List<PlayerInfoPO> _allPlayerInf = new List<PlayerInfoPO>();
    /// 角色对应实例化类名缓存
    private Dictionary<int,PlayerObjMemory> _playerObjMemory = new Dictionary<int, PlayerObjMemory>();

    private SpawnPool pool = null;
    private string poolName;

    #endregion

    #region Properties

    /// 所有Hero的基本信息 --- 只读属性
    public List<PlayerInfoPO> AllPlayerInf
    {
        get { return _allPlayerInf; }
    }

    #endregion

#region 初始化

    ///<summary>
    ///管理类生成
    ///所有角色的基本信息
    ///对象池内存缓存
    public IEnumerator Create()
    {
        // Loads every PlayerInfoPO. For each one, it registers both the in-game and the UI prefab.
        // Dictionary.Add throws on a repeated key, so two heroes sharing a resource id, or a resId
        // equal to a uiResId, would throw.
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>();

        foreach (PlayerInfoPO inf in dic.Values)
        {
            _allPlayerInf.Add(inf);

            //收集角色游戏对象并添加到对象池
            var memory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(inf.resId);

            var objInf = new PlayerObjMemory();            
            objInf.inf = inf;
            objInf.memory = memory;
            _playerObjMemory.Add(inf.resId, objInf);

            //收集角色UI游戏对象并添加到对象池
            var uiMemory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(inf.uiResId);

            var uiObjInf = new PlayerObjMemory();
            uiObjInf.inf = inf;
            uiObjInf.memory = uiMemory;
            _playerObjMemory.Add(inf.uiResId, uiObjInf);
        }

        // The pool is created after the loop, and every registered prefab gets its own prefab pool
        // preloaded with one instance.
        CreatePool();
        {
            foreach (var item in _playerObjMemory.Values)
            {
                AddPool(item.memory, 1);
            }
        }

        // All work finishes before this single yield, so a caller's coroutine resumes once it is
        // done.
        yield return 0;
    }

    #endregion

#region 生命周期

///<summary>
///实例化角色游戏对象
    public PlayerController CreatePlayer(int playerId)
    {
        playerInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
        // The game player comes from ResPrefabManager, not from the pool used for UI models.
        tempPlayerPerfab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(playerInf.resId);

        playerController = tempPlayerPerfab.obj.GetComponent<PlayerController>();
        
        //设置角色信息
        playerController.CurPlayerInf = this.playerInf;

        var planeInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerPlaneInfoPO>(playerInf.planeId);
        //镶嵌飞机资源
        playerController.SetPlayerPlaneInf(planeInfo);

        //设置角色影子渲染
        shadowFixed = BXMonoUtil.GetOrAddComponent<ShadowFixed>(tempPlayerPerfab.obj);
        // Bitmask with one bit per layer, so the shadow raycast hits only Terrain and Barrier.
        shadowFixed.colliderAllow = (1 << LayerId.Terrain) | (1 << LayerId.Barrier);
        shadowFixed.pointRaycast = playerController.BipRoot.gameObject;
        

        return playerController;
    }

    ///<summary>
    ///开始游戏时调用
    public void StartGame()
    {
        // Needs CreatePlayer to have run first.
        playerController.ChangeState(PlayerEntityHeroStrat.Instance);
        //根据不同数据角色创建碰撞体大小
        playerController.InitCharacterColSize();
    }

    ///<summary>
    //结束游戏时调用（这时候会清除角色游戏对象）
    public void ReleaseGame()
    {
        // Guarded, so a second call does nothing. Afterwards GetPlayerBipHead returns null and
        // GetGamePlayerPos returns zero.
        if (tempPlayerPerfab != null)
        {
            playerController.ReleaseGame();
            SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(tempPlayerPerfab.obj);

            shadowFixed.Dispose();
            shadowFixed = null;
            playerController = null;
            tempPlayerPerfab = null;
        }
    }

    #endregion

#region Entity 共用数据

    public Transform GetPlayerBoneRoot()
    {
        return playerController.BipRoot;
    }
    public Transform GetPlayerBipHead()
    {
        // The only bone getter that tolerates no player. GetPlayerBoneRoot and GetPlayerObj do
        // not.
        if (playerController == null)
            return null;
        return playerController.BipHead;
    }
    public GameObject GetPlayerObj()
    {
        return tempPlayerPerfab.obj;
    }
	#endregion

#region public Call Fun
    public bool IsPlayerGrounded()
    {
        return playerController.IsGrounded();        
    }
    public Vector3 GetGamePlayerPos()
    {
        // Before CreatePlayer or after ReleaseGame this returns the zero vector, so
        // GetGamePlayerPosZ gives 0.
        if (GetPlayerCtrl() == null)
        {
            return Vector3.zero;
        }
        return GetPlayerCtrl().GetPlayerPos();
    }

    /// <summary>
    /// 获取玩家在游戏中Z
    /// </summary>
    /// <returns></returns>
    public float GetGamePlayerPosZ()
    {
        return GetGamePlayerPos().z;
    }

    ///<summary>
    ///获取角色实体
    public PlayerController GetPlayerCtrl()
    {
        return playerController;
    }
    public void CallGameOver(PlayerDieAniType dieAniType)
    {
        playerController.CallGameOver(dieAniType);
    }
    public void CallGameRevive()
    {
        playerController.CallGameRevive(false);
    }
    public void CallAddBuffer(BufferState state)
    {
        playerController.CallAddBuffer(state);
    }
    public void CallRemoveBuffer(BufferState state)
    {
        playerController.CallRemoveBuffer(state);
    }
    public void CallFlyStart()
    {
        playerController.CallFlyStart();
    }
    public void CallFlyFinish()
    {
        playerController.CallFlyFinish();
    }
    /// <summary>
    /// 获取指定道具升级等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetBufferPropLevel(BufferType type)
    {
        // Reads the saved upgrade levels of the hero from the last CreatePlayer. Buffer types not
        // listed return 0.
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerInf.id);
        switch (type)
        {
            case BufferType.Prop_Double:
                return sPlayer.doubleGoldLv;
            case BufferType.Prop_Helmet:
                return sPlayer.helmetLv;
            case BufferType.Prop_Magnet:
                return sPlayer.magnetLv;
            case BufferType.Prop_Plane:
                return sPlayer.planeLv;
        }
        return 0;
    }
	#endregion

#region 家园UI显示角色

    /// <summary>
    /// 创建一个可以连接方向键的UI人物
    /// </summary>
    /// <returns></returns>
    public UIPlayerController UICreateDefPlayer()
    {
        int heroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        var playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(heroId);

        // Fixed placement and scale used for the home-screen model.
        Vector3 pos = new Vector3(0, -244.74f, 1000);
        Vector3 scale = new Vector3(100, 100, 100);

        return UICreatePlayer(playerInfo.uiResId,pos, scale);
    }
    ///创建UI角色
    public UIPlayerController UICreatePlayer(int uiResId,Vector3 localPos,Vector3 localScale)
    {
        PlayerObjMemory memory;
        // uiResId must be one registered by Create.
        _playerObjMemory.TryGetValue(uiResId, out memory);

        //生成角色
        var player = Spawn(memory.memory, localPos);
        // Spawn placed the object at pos in world space. This reapplies pos relative to whatever
        // parent the pool gave it.
        player.localPosition = localPos;
        player.localScale    = localScale;
        //设置默认朝向
        player.localEulerAngles = new Vector3(0, 180, 0);

        UIPlayerController playerCtrl = player.GetComponent<UIPlayerController>();

        playerCtrl.ResetOffsetRotation();
        playerCtrl.ShowMuchui(false);

        return playerCtrl;
    }
    ///释放UI角色
    public void UIPlayerRelease(UIPlayerController control)
    {
        Despawn(control.transform);
    }

    /// <summary>
    /// 用于家园升级的角色
    /// </summary>
    /// <returns></returns>
    public UIPlayerController HUCreatePlayer()
    {
        int heroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        var playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(heroId);

        UIPlayerController uiCtrl = UICreatePlayer(playerInfo.uiResId, Vector3.zero, Vector3.one);

        // Moves every child, inactive ones included, onto the Player layer.
        foreach (Transform item in uiCtrl.GetComponentsInChildren<Transform>(true))
        {
            item.gameObject.layer = LayerId.Player;
        }

        _homeUpgradePlayer = uiCtrl;

        // Overrides the Vector3.one scale passed to UICreatePlayer.
        _homeUpgradePlayer.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        
        uiCtrl.SetOffsetRotation(new Vector3(0, -90, -90));
        uiCtrl.SetAniActionName(UIPlayerController.HERO_ACTION_HERO_BUILD2);

        return uiCtrl;
    }

    public void HUDisposePlayer()
    {
        // A second dispose logs an error and leaves the pool untouched.
        if(_homeUpgradePlayer == null)
        {
            Debug.LogError("Check 重复释放 家园升级 -> 角色");
            return;
        }

        UIPlayerRelease(_homeUpgradePlayer);
        _homeUpgradePlayer = null;
    }

    #endregion

#region 外部调用接口

    public bool IsPlayerUpgrade(Currency currency)
    {
        //当前角色属性
        SPlayer sPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerInf.id);        
        // Maps the currency to prop type 1–4, with every other currency falling to 4.
        // GetUpgradeIconName uses the same mapping.
        int type = 1;
        if (currency == Currency.PropDouble)
            type = 1;
        else if (currency == Currency.PropHelmet)
            type = 2;
        else if (currency == Currency.PropMagnet)
            type = 3;
        else
            type = 4;

        //获取道具消费信息
        PropValueInfoPO infoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(type);
        //获取道具当前等级
        var curLv = Global.GetPlayerPropLevel(sPlayer, type);
        //获取道具最大等级
        var maxLebel = Global.GetPlayerPropLevelMax(playerInf, type);

        //判断是否已经达到最大等级
        if (curLv >= maxLebel)
        {
            return false;
        }
        //消费id
        int id = infoPO.consumeIds[curLv];
        //消费
        return SingletonManagerBase<ConsumeManager>.GetInstance().Consume(id, false, false);
    }

    /// <summary>
    /// 获取升级消耗货币类型
    /// </summary>
    /// <param name="currency"></param>
    /// <returns></returns>
    public List<string> GetUpgradeIconName(Currency currency)
    {
        int type = 1;
        if (currency == Currency.PropDouble)
            type = 1;
        else if (currency == Currency.PropHelmet)
            type = 2;
        else if (currency == Currency.PropMagnet)
            type = 3;
        else
            type = 4;

        //获取道具消费信息
        PropValueInfoPO infoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(type);

        return infoPO.upgradeIconName;
    }

#endregion

#region 对象池管理

///对象池创建
    private void CreatePool()
    {
        // DestroyPool finds the pool by this same name.
        poolName = "playerPool";
        pool = PoolManager.Pools.Create(poolName);
        
        pool.group.localPosition = new Vector3(0, 0, 0);
        pool.group.localRotation = Quaternion.identity;

        // Keeps the pool and its instances alive across scene loads.
        pool.dontDestroyOnLoad = true;
    }
    ///添加对象
    private void AddPool(global::UnityEngine.GameObject memory, int count = 1)
    {
        PrefabPool prefabPool = new PrefabPool(memory.transform);

        // A count of 0 or less still preloads 1. Despawned instances above the preload amount are
        // culled, and no cap is put on how many can be spawned.
        prefabPool.preloadAmount = count < 1 ? 1 : count;
        prefabPool.cullDespawned = true;
        prefabPool.cullAbove = prefabPool.preloadAmount;
        prefabPool.cullDelay = 1;
        // Spreads preloading over count frames only when more than one instance is requested.
        if (count > 1) { prefabPool.preloadFrames = count; }
        prefabPool.limitInstances = false;

        pool.CreatePrefabPool(prefabPool);
    }
    ///Spawn
    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        Transform obj = pool.Spawn(memory, pos , Quaternion.identity);

        return obj;
    }

    public void DesParent(Transform obj)
    {
        // Puts a UI-parented model back under the pool before it is despawned.
        obj.SetParent(pool.transform);
    }
    ///Despawn
    public void Despawn(Transform obj)
    {
        DesParent(obj);
        pool.Despawn(obj);
    }
    ///DespawnAll
    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    ///销毁池子
    public void DestroyPool()
    {
        // Despawns every instance before the pool is destroyed.
        DespawnAll();
        PoolManager.Pools.Destroy(string.Empty + poolName);
    }

    #endregion

}
