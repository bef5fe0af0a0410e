/*
 * Drives the game's lifecycle as a singleton. Create loads every subsystem in a fixed sequence of
 * coroutines. StartGame resets per-run state and starts each manager. CallGameOver and
 * CallGameRevive handle death and revival, and GameToResult tears the run down through
 * ReleaseGame. Active power-ups live in static flags that PostAddBuffer sets and PostRemoveBuffer
 * clears, other code reads them through static accessors, and Update re-derives the cached run and
 * stage flags from gameStage each frame. Currency earned in a run accumulates in an array indexed
 * by currency value minus one, and the smaller classes below track terrain groups that lock
 * themselves for a counted number of updates after being created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using VacuumShaders.CurvedWorld;

/// <summary>
/// 游戏管理器
/// </summary>
public class GameManager : SingletonManagerBase<GameManager>
{
    #region 地图家常数据

    /// <summary>
    /// 家ID
    /// </summary>
    public int gameHomeId;
    /// <summary>
    /// 摄像机控制
    /// </summary>
    private CameraController cameraContrl;
    /// <summary>
    /// 曲线控制器
    /// </summary>
    private CurvedController _curvedController;
    /// <summary>
    /// 复活次数
    /// </summary>
    private int reviveGameCount;
    #endregion
    #region 静态变量定义区

    /// <summary>
    /// 游戏阶段   是否在运行中
    /// </summary>
    private static bool isRuning = false;
    /// <summary>
    /// 是否是关卡界面阶段
    /// </summary>
    private static bool isStage = false;
    /// <summary>
    /// 是否飞行状态下移除障碍物
    /// </summary>
    public static bool isFlyRemoveObject = false;
    /// <summary>
    /// 正常金币显示颜色
    /// </summary>
    private static Color noramlGoldColor = new Color(0.1591176f, 0.1591176f, 0.1591176f);
    /// <summary>
    /// 双倍金币显示颜色
    /// </summary>
    private static Color doubleGoldColor = new Color(0.2291176f, 0.2291176f, 0.2291176f);
    /// <summary>
    /// 是否在游戏结算界面展示新赛季提示
    /// </summary>
    public static bool isNextDate = false;
    /// <summary>
    /// 收集金币特效
    /// </summary>
    private static EffectBase _colGoldEffect;
    #endregion

    #region game结果数据

    /// <summary>
    /// Both are cleared by ResetGameData at every StartGame and are otherwise only changed from
    /// outside through the IsShowHighScores and CurGameScore properties.
    /// </summary>
    private bool isShowHighScores;
    private long curGameScore;
    #endregion

    #region 游戏buffer

    /// <summary>
    /// 当前游戏中双金币是否开启
    /// </summary>
    public static bool isDouble;
    /// <summary>
    /// 当前游戏中双倍积分是否开启
    /// </summary>
    public static int scoreMultiple;
    /// <summary>
    /// 当前游戏中头晕是否开启
    /// </summary>
    public static bool isDizziness;
    /// <summary>
    /// 当前游戏中头盔是否开启
    /// </summary>
    public static bool isHelmet;
    /// <summary>
    /// 当前游戏中磁铁是否开启
    /// </summary>
    public static bool isMagnet = false;

    #endregion

    /// <summary>
    /// 游戏状态
    /// </summary>
    public GameState gameStage = GameState.Cover;
    /// <summary>
    /// Backing value for Gravity, 18 by default; the property passes values through with no
    /// clamping, so zero or negative values are accepted as given.
    /// </summary>
    float gravity = 18;
    /// <summary>
    /// 重力 
    /// </summary>
    public float Gravity
    {
        get { return gravity; }
        set { gravity = value; }
    }
    /// <summary>
    /// 家附加小场景地形数据
    /// </summary>
    private Dictionary<int, TerrainLevelData> homeTerrainDatas = new Dictionary<int, TerrainLevelData>();

    /// <summary>
    /// Assigning a controller also caches its Camera in m_Camera, which FixedUpdate needs before it
    /// does anything; assigning null leaves the previously cached m_Camera in place.
    /// </summary>
    public CameraController CameraContrl
    {
        get { return cameraContrl; }
        set
        {
            cameraContrl = value;
            if (cameraContrl != null)
            {
                m_Camera = cameraContrl.Camera;
            }
        }
    }
    public CurvedController CurvedController
    {
        get { return _curvedController; }
        set { _curvedController = value; }
    }
    /// <summary>
    /// 重置游戏数据
    /// </summary>
    private void ResetGameData()
    {
        // Turns every buff off and sets the score multiplier back to 1, so a new run never
        // inherits power-ups, score state or revive count from the previous run.
        isDouble = false;
        scoreMultiple = 1;
        isDizziness = false;
        isHelmet = false;
        isMagnet = false;
        isShowHighScores = false;
        curGameScore = 0;
        reviveGameCount = 0;
        // Zeroes the per-run currency array that CreateAddCurrency allocates in Create, so Create
        // must have run before the first StartGame or this loop has no array to walk.
        InitAddCurrency();

    }

    /// <summary>
    /// Incremented only by CallGameRevive and reset to 0 only by ResetGameData, so it counts
    /// revives within the current run.
    /// </summary>
    public int ReviveGameCount
    {
        get { return reviveGameCount; }
    }
    public bool IsShowHighScores {
        get { return isShowHighScores; }
        set { isShowHighScores = value; }
    }
    
    public long CurGameScore
    {
        get { return curGameScore; }
        set { curGameScore = value; }
    }
    /// <summary>
    /// 某些父对象要旋转
    /// </summary>
    public Vector3 Normal = new Vector3(0f, 1f, 0f);
    private void Start()
    {
        // Rotation that carries world up onto Normal; with the default Normal of (0,1,0) this is
        // the identity rotation.
        direction = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), Normal);
    }
    void FixedUpdate()
    {
        // Does nothing until CameraContrl has been assigned, because m_Camera is only filled by
        // that setter.
        if (m_Camera == null) return;
        Vector3 glocalPos = this.transform.position;
        float distance = Constant.hideTerrainObjectDistance;
        // Static so other code can read the camera's rotation combined with direction without a
        // GameManager reference; with the default Normal it equals the camera's own rotation.
        cameraQuaternion = m_Camera.transform.rotation * direction;
    }
    /// <summary>
    /// 生成对象
    /// </summary>
    /// <returns></returns>
    public IEnumerator Create()
    {
        // Held true only while Create runs, since the last step of Create sets it back to false.
        isNextDate = JALSAVIO.CheckNextDate();
        //根据投屏数据设置品质
        int level = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
        // Quality here is chosen from the user's DefHomeId; StartGame sets it again from the home
        // actually played.
        Global.SetGameQuality(level);
        //生成货币统计信息
        CreateAddCurrency();
        SingletonManagerBase<TeachManager>.GetInstance().Init();
        //生成礼包管理
        SingletonManagerBase<PlayerGiftManager>.GetInstance().Create();
        SingletonManagerBase<GrowGiftManager>.GetInstance().Create();
        SingletonManagerBase<ADManager>.GetInstance().Create();
        GetTeldanexWWWData();

        // Each yield return StartCoroutine waits for that manager's loading to complete, so every
        // step from here on starts only after the previous one has finished.
        yield return StartCoroutine(SingletonManagerBase<HomeUpgradeManager>.GetInstance().CreateData());

        SingletonManagerBase<LevelDataManager>.GetInstance().Create();
        Global.SetProgress(10);
        // Home terrain files are loaded into homeTerrainDatas before TerrainObjectPool and
        // TerrainManagerV3 are created.
        yield return StartCoroutine(CreateHomeTerrainDatas());

        yield return StartCoroutine(SingletonManagerBase<TerrainObjectPool>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<TerrainManagerV3>.GetInstance().Create());
        Global.SetProgress(30);
        Global.SetProgress(70);


        yield return StartCoroutine(SingletonManagerBase<EffectPoolManager>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<AudioManager>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<TaskManager>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<PlayerManager>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<EnemyManager>.GetInstance().CreateToMemory());
        yield return StartCoroutine(SingletonManagerBase<HomeManager>.GetInstance().Create());

        // The collect-gold effect is spawned once at (1000,1000,1000), kept in a static field with
        // AutoRelease off, and reused by PlayColGoldEffect instead of spawning a new one each
        // time.
        _colGoldEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.hero_cjb, Vector3.one * 1000);
        _colGoldEffect.AutoRelease = false;
        _colGoldEffect.isTargetRotation = false;

        // Music and sound effects are both switched off at the end of loading.
        AudioManager.SetBGMOff();
        AudioManager.SetSoundOff();
        Global.SetProgress(90);

        isNextDate = false;
    }
    /// <summary>
    /// 获取服务器端数据
    /// </summary>
    public void GetTeldanexWWWData()
    {
        // The callback reports type 1 for success; only then is the bfu_wwwdata notification
        // posted, and any other type is just logged.
        JALSAVIO.RequestOLParameter(delegate (int type, string desc)
        {
            //1.成功 2.失败
            Debug.Log("type:" + type + "|" + desc);
            if (type == 1)
            {
                NotificationCenter.DefaultCenter().PostNotification("bfu_wwwdata");
            }
        });
    }
    /// <summary>
    /// 播放收集金币特效
    /// </summary>
    /// <param name="parant"></param>
    public static void PlayColGoldEffect(Transform parant)
    {
        // Requires Create to have run, since _colGoldEffect is only assigned there; stopping
        // before starting restarts the particles even when the effect is already playing.
        _colGoldEffect.Target = parant;
        _colGoldEffect.ConstomStopParticles();
        _colGoldEffect.ConstomStartParticles();
    }

    /// <summary>
    /// 关卡界面阶段
    /// </summary>
    public static bool IsStage()
    {
        // Returns the value Update cached, so it reflects gameStage as of the last Update rather
        // than a SetState made since.
        return isStage;
    }
    /// <summary>
    /// 运行阶段
    /// </summary>
    /// <returns></returns>
    public static bool IsRun()
    {
        return isRuning;
    }
    /// <summary>
    /// 游戏结束了   进入了结算
    /// </summary>
    public static bool IsGameOver()
    {
        // Reads gameStage directly, so unlike IsRun and IsStage it reflects SetState at once.
        return SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.GameOver;
    }
    /// <summary>
    /// 飞行状态
    /// </summary>
    /// <returns></returns>
    public static bool IsFly()
    {
        // With no player controller yet, reports not flying instead of calling into a null
        // controller.
        if (SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl() == null) return false;
        return SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().IsFly();
    }
    /// <summary>
    /// 双倍积分
    /// </summary>
    /// <returns></returns>
    public static int GetScoreMultiple()
    {
        return scoreMultiple;
    }
    /// <summary>
    /// 头晕状态
    /// </summary>
    /// <returns></returns>
    public static bool IsDizziness()
    {
        return isDizziness;
    }
    /// <summary>
    /// 是否头盔状态
    /// </summary>
    /// <returns></returns>
    public static bool IsHelmet()
    {
        return isHelmet;

    }
    /// <summary>
    /// 磁铁状态
    /// </summary>
    /// <returns></returns>
    public static bool IsMagnet()
    {
        return isMagnet;
    }
    /// <summary>
    /// 敌人座标
    /// </summary>
    /// <returns></returns>
    private static Vector3 _enemyPos;
    public static Vector3 GetEnemyPos()
    {
        // Refreshed from EnemyManager on every Update.
        return _enemyPos;
    }
    #region 地形数据生成   家地图配置
    /// <summary>
    /// 创建地形数据
    /// </summary>
    private IEnumerator CreateHomeTerrainDatas()
    {
        // Several homes can share one levelDataId; each id is loaded only once. For example, homes
        // with levelDataId 5 and 5 load Data/TerrainData/level_5 a single time.
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeInfoPO>();
        string bundleName = "prototype";
        string path = "Data/TerrainData/";
        foreach (HomeInfoPO inf in dic.Values)
        {
            int id = inf.levelDataId;
            if (!homeTerrainDatas.ContainsKey(id))
            {
                string fileName = "level_" + id;
                TextAsset textAsset = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(path + fileName, bundleName, ResourceScope.All);
                TerrainLevelData propertyData = SerializerUtil.DeserializeClass<TerrainLevelData>(textAsset.bytes);
                homeTerrainDatas.Add(id, propertyData);
                // Waits one frame after each loaded file so deserializing many levels is spread
                // across frames.
                yield return 0;
            }
        }
    }
    /// <summary>
    /// 根据levelDataId  获取关卡地形数据
    /// </summary>
    /// <param name="levelDataId"></param>
    /// <returns></returns>
    public TerrainLevelData GetTerrainLevelData(int levelDataId)
    {
        TerrainLevelData levelData = null;
        // An unknown id logs an error and returns null, so callers must handle a null result.
        if (!homeTerrainDatas.TryGetValue(levelDataId, out levelData))
        {
            Debug.LogError("获取关卡地形数据错误 未找到ID为:" + levelDataId + "的关卡数据");
        }
        return levelData;
    }
    #endregion




    /// <summary>
    /// 开始正式游戏
    /// </summary>
    /// <param name="homeId"></param>
    public void StartGame(int homeId)
    {
        // Stops a pending burrow-death coroutine from the previous run so it cannot call
        // CallGameOver once the new run has started.
        if (_burrowGameOverCor != null)
        {
            StopCoroutine(_burrowGameOverCor);
            _burrowGameOverCor = null;
        }

        Global.SetGameQuality(homeId);
        //金币颜色重置
        MeshRandererDoColor(false, 0);
        isFlyRemoveObject = false;//重置
        // Kills every running DOTween tween, including a gold colour fade still in progress from
        // the last run.
        DG.Tweening.DOTween.KillAll();
        gameHomeId = homeId;
        // homeInf is cached here and handed to DifficultyManager and the curved-world controller.
        homeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);
        SingletonManagerBase<DifficultyManager>.GetInstance().StartGame(homeInf);

        SingletonManagerBase<TerrainManagerV3>.GetInstance().StartGame(homeId);

        SingletonManagerBase<PlayerManager>.GetInstance().StartGame();
        SingletonManagerBase<BufferManager>.GetInstance().StartGame();
        SingletonManagerBase<HomeManager>.GetInstance().StartGame();
        SingletonManagerBase<TeachManager>.GetInstance().StartGame();
        // _curvedController must be assigned before a game starts.
        _curvedController.CallStart(homeInf);
        //必须在这个方法前
        ResetGameData();
        //主动调用系统垃圾清理
        Resources.UnloadUnusedAssets();
        // The run begins in HomeToRun, not Run, so IsRun stays false until something sets
        // GameState.Run.
        SetState(GameState.HomeToRun);
        // Clears the tunnel and hit-enemy locks that may still be set from the previous run.
        Constant.isInTunnelLock = false;
        Constant.isHitEnemyLock = false;

        // The home id is passed as a string.
        BXStatisticsManage.Instance.StartLevel(""+homeInf.id);//精细记录关卡
    }
    /// <summary>
    /// 回归到家的界面      清理缓存资源数据
    /// </summary>
    IEnumerator ReleaseGame()
    {
        // Buffers are released first, then the coroutine waits for the terrain release enumerator
        // to finish before the other managers are released.
        SingletonManagerBase<BufferManager>.GetInstance().ReleaseGame();
        yield return SingletonManagerBase<TerrainManagerV3>.GetInstance().PromptlyReleaseShowTerrains();
        SingletonManagerBase<PlayerManager>.GetInstance().ReleaseGame();
        cameraContrl.CallRelease();
        _curvedController.CallRelease();

        SingletonManagerBase<HomeManager>.GetInstance().ReleaseGame();
        SingletonManagerBase<TaskManager>.GetInstance().ReleaseGame();
        //清理缓存地形数据
        SingletonManagerBase<LevelDataManager>.GetInstance().ReleaseGroupData();
        SingletonManagerBase<TeachManager>.GetInstance().ReleaseGame();
        //主动调用系统资源清理
        Resources.UnloadUnusedAssets();
        yield return 0;
        // Set true only at the very end, one frame after resource unloading; GameToResult sets it
        // false first, so it stays false while this teardown is running.
        Constant.isReleaseShowTerrains = true;
    }
    /// <summary>
    /// 设置游戏状态
    /// </summary>
    /// <param name="state"></param>
    public void SetState(GameState state)
    {
        gameStage = state;
    }
    /// <summary>
    /// 是否双金币
    /// </summary>
    /// <returns></returns>
    public static bool IsDoubleGold()
    {
        return isDouble;
    }
    /// <summary>
    /// 触发游戏结束
    /// </summary>
    public void CallGameOver(PlayerDieAniType dieAniType)
    {
        // The state is set before the player and camera are told, so IsGameOver is already true
        // during their callbacks and CallEventBurrowGameOver ignores further hits.
        SetState(GameState.GameOver);
        SingletonManagerBase<PlayerManager>.GetInstance().CallGameOver(dieAniType);
        cameraContrl.CallGameOver(dieAniType);
        // Hides the pause button while dead; CallGameRevive shows it again.
        SetGameUIPauseVisible(false);
        try
        {
            int difficulty = SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty;
            int homeId = SingletonManagerBase<TerrainManagerV3>.GetInstance().OriginalHomeInf().id;
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
        
    }
    Coroutine _burrowGameOverCor;
    /// <summary>
    /// 被电到了
    /// </summary>
    /// <param name="obj"></param>
    public void CallEventBurrowGameOver(TerrainObject obj)
    {
        // Ignored once the game is over, so a second hit cannot queue another death.
        if (IsGameOver()) return;
        //设置堆叠
        TerrainManagerV3.IsNotRoll = true;
        // The handle is kept so StartGame can stop this coroutine if a new run begins first.
        _burrowGameOverCor = StartCoroutine(DelayMove(PlayerDieAniType.fallDownButtom, obj.transform.position));
    }

    IEnumerator DelayMove(PlayerDieAniType dieAniType, Vector3 pos)
    {
        PlayerController ctl = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        // The hit object's x picks the lane: below -2 gives lane -1, above 2 gives lane 1,
        // anything else gives lane 0. For example, x = 3.5 moves to lane 1 and x = -2 moves to
        // lane 0; the lane changes only if the player is not already on it.
        if (pos.x < -2)
        {
            if (ctl.NumberLaneNew != -1)
                ctl.ColBurrowSetLane(-1);
        }
        else if (pos.x > 2)
        {
            if (ctl.NumberLaneNew != 1)
                ctl.ColBurrowSetLane(1);
        }
        else
        {
            if (ctl.NumberLaneNew != 0)
                ctl.ColBurrowSetLane(0);
        }

        // Polls once per frame until the lane move has finished, then ends the game with the
        // fall-down animation.
        while (!ctl.IsMoveEnd())
        {
            yield return 0;
        }

        CallGameOver(dieAniType);
    }

    /// <summary>
    /// 游戏复活
    /// </summary>
    public void CallGameRevive()
    {
        // Reverses the burrow stacking flag, counts the revive, puts the state straight into Run
        // and drops all active buffers before the player and camera revive.
        TerrainManagerV3.IsNotRoll = false;
        reviveGameCount++;
        SetState(GameState.Run);
        SingletonManagerBase<BufferManager>.GetInstance().ReleaseGame();
        SingletonManagerBase<PlayerManager>.GetInstance().CallGameRevive();
        cameraContrl.CallGameRevive();
        SetGameUIPauseVisible(true);
    }
    #region 金币颜色 ---START
    private Material goldMaterial;
    #region 测试不发布

    /// <summary>
    /// 设置材质
    /// </summary>
    /// <param name="material"></param>
    public void SetGoldMaterial(Material material)
    {
        // Only the first material is kept; later calls are ignored.
        if (goldMaterial == null)
        {
            goldMaterial = material;
        }
    }

    /// <summary>
    /// 渐变
    /// </summary>
    /// <param name="toDouble"></param>
    /// <param name="time"></param>
    private void MeshRandererDoColor(bool toDouble, float time)
    {
        // Time 0 sets the emission colour at once; otherwise DOTween fades it over that many
        // seconds. Both colours are greys, with the double-gold one slightly brighter.
        Color toColor = toDouble ? doubleGoldColor : noramlGoldColor;
        if (time == 0)
        {
            goldMaterial.SetColor("_EmissionColor", toColor);
        }
        else
        {
            goldMaterial.DOColor(toColor, "_EmissionColor", time);
        }
    } 
    #endregion
    #endregion
    #region 宝箱结算结果   状态机消息
    /// <summary>
    /// 添加buffer
    /// </summary>
    /// <param name="state"></param>
    public void PostAddBuffer(BufferState state)
    {
        // After the switch, every buffer type, including types with no case here, is still
        // forwarded to PlayerManager and posted to the UI.
        BufferType type = state.type;
        switch (type)
        {
            case BufferType.Prop_Double://双金币
                isDouble = true;
                AudioManager.PlaySound(SoundId.gold_doble);
                MeshRandererDoColor(true, 0.2f);
                break;
            case BufferType.Prop_DoubleScore://双倍积分
                // Score doubling is kept as a multiplier of 2 that GetScoreMultiple hands out.
                scoreMultiple = 2;
                NotificationCenter.DefaultCenter().PostNotification("g_u_b_d_s", true);
                break;
            case BufferType.Prop_Helmet://头盔
                isHelmet = true;
                break;
            case BufferType.Prop_Magnet://磁铁
                isMagnet = true;
                break;
            case BufferType.Prop_Plane://飞行
                SingletonManagerBase<PlayerManager>.GetInstance().CallFlyStart();
                break;
            case BufferType.Dizziness://眩晕炸弹
                isDizziness = true;
                break;
        }

        SingletonManagerBase<PlayerManager>.GetInstance().CallAddBuffer(state);
        NotificationCenter.DefaultCenter().PostNotification("ui_add_buffer", state);
    }
    /// <summary>
    /// 移除buffer
    /// </summary>
    /// <param name="state"></param>
    public void PostRemoveBuffer(BufferState state)
    {
        // Mirrors PostAddBuffer: the same switch clears each flag, resets the multiplier to 1 and
        // ends flight, and removal of double gold plays the same sound as adding it.
        BufferType type = state.type;
        switch (type)
        {
            case BufferType.Prop_Double://双金币
                isDouble = false;
                AudioManager.PlaySound(SoundId.gold_doble);
                MeshRandererDoColor(false, 0.2f);
                break;
            case BufferType.Prop_DoubleScore://双倍积分
                scoreMultiple = 1;
                NotificationCenter.DefaultCenter().PostNotification("g_u_b_d_s", false);
                break;
            case BufferType.Prop_Helmet://头盔
                isHelmet = false;
                break;
            case BufferType.Prop_Magnet://磁铁
                isMagnet = false;
                break;
            case BufferType.Prop_Plane://飞行
                SingletonManagerBase<PlayerManager>.GetInstance().CallFlyFinish();
                break;
            case BufferType.Dizziness://眩晕炸弹
                isDizziness = false;
                break;
        }
        SingletonManagerBase<PlayerManager>.GetInstance().CallRemoveBuffer(state);
        NotificationCenter.DefaultCenter().PostNotification("ui_remove_buffer", state);
    }

    #region 货币相关
    /// <summary>
    /// 游戏内获得货币
    /// </summary>
    private long[] gameAddCurrencys;
    private void CreateAddCurrency()
    {
        // One slot per CurrencyInfoPO entry. Slot index is the Currency value minus one, so a
        // currency with value 1 uses slot 0, and a value of 0 or one beyond the entry count falls
        // outside the array.
        gameAddCurrencys = new long[SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<CurrencyInfoPO>().Count];
    }
    private void InitAddCurrency()
    {
        for (int i = 0; i < gameAddCurrencys.Length; i++)
        {
            gameAddCurrencys[i] = 0;
        }
    }
    /// <summary>
    /// 游戏过程中获得指定币种的数量
    /// </summary>
    /// <param name="type"></param>
    /// <param name="count"></param>
    public void AddGameCurrency(Currency type, int count = 1)
    {
        // For example, a currency with value 3 adds count to slot 2.
        int typeIndex = (int)type - 1;
        gameAddCurrencys[typeIndex] += count;
        if (type == Currency.Gold)
        {
            // Only gold posts a notification, and it carries the running total for the run, not
            // the amount just added.
            NotificationCenter.DefaultCenter().PostNotification("g_u_add_g", gameAddCurrencys[typeIndex]);
        }
    }
    /// <summary>
    /// 游戏中获得的货币
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public long GetGameCurrency(Currency type)
    {
        int typeIndex = (int)type - 1;
        return gameAddCurrencys[typeIndex];
    }
    /// <summary>
    /// 将游戏内金币拷贝到玩家账号中
    /// </summary>
    public void CopyGameCurrencyToUser()
    {
        // Copies only positive totals, turning the slot index back into a Currency by adding one.
        // The array is not cleared here; it is zeroed only at the next StartGame.
        for (int i = 0; i < gameAddCurrencys.Length; i++)
        {
            long val = gameAddCurrencys[i];
            if (val > 0)
            {
                Currency type = (Currency)(i + 1);
                SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(type, val, false);
            }
        }
    }
    #endregion

    #endregion
    #region 状态机
    /// <summary>
    /// 更新游戏状态
    /// </summary>
    protected override void Update()
    {
        // Caches the stage as static flags so IsRun and IsStage stay cheap to call from anywhere
        // during the frame.
        isRuning = SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Run;
        isStage = SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Stage;
        _enemyPos = SingletonManagerBase<EnemyManager>.GetInstance().GetEnemyPos();
    }
    #endregion
    #region 相关跳转到方法
    /// <summary>
    /// 结算界面到  家界面
    /// </summary>
    public static void ResultToHome()
    {
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
        Global.ChangeInterface(FUIInterfaceId.Home);

    }
    /// <summary>
    /// 结算界面到  家升级界面
    /// </summary>
    public static void ResultToHomeUpgrade()
    {
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
        // Replaces the back history with Home alone before opening the upgrade interface.
        FUIManager.Instance.ClearLastInterface();
        FUIManager.Instance.AddCustomLastInterfaceId(FUIInterfaceId.Home);
        Global.ChangeInterface(FUIInterfaceId.HomeUpgrade);
    }
    /// <summary>
    /// 结算界面到宝箱界面
    /// </summary>
    public static void ResultToTreasureChest()
    {
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
        // Same history reset as ResultToHomeUpgrade, then opens the chest interface.
        FUIManager.Instance.ClearLastInterface();
        FUIManager.Instance.AddCustomLastInterfaceId(FUIInterfaceId.Home);
        Global.ChangeInterface(FUIInterfaceId.EggUI);
    }

    private HomeInfoPO homeInf;
    /// <summary>
    /// 游戏界面 到结算界面
    /// </summary>
    public static void GameToResult()
    {
        // Cleared before the teardown coroutine starts; ReleaseGame sets it true again only after
        // it has finished.
        Constant.isReleaseShowTerrains = false;
        SingletonManagerBase<GameManager>.GetInstance().StartCoroutine(SingletonManagerBase<GameManager>.GetInstance().GameToResultTor());
    }
    IEnumerator GameToResultTor()
    {
        // Stage state, so IsStage becomes true after the next Update.
        SetState(GameState.Stage);

        FUIManager.Instance.ClearLastInterface();
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Game);
        Constant.isInTunnelLock = false;
        Constant.isHitEnemyLock = false;
        // A non-null yield value waits one frame, so the Game interface is disposed before the
        // Result interface opens.
        yield return 1;
        Global.ChangeInterface(FUIInterfaceId.Result);

        // Teardown runs only after the Result interface has been opened.
        yield return SingletonManagerBase<GameManager>.GetInstance().ReleaseGame();
    }
    /// <summary>
    /// 家界面到游戏界面
    /// </summary>
    public static void MenuToGame(int homeId)
    {
        // Opens the Game interface before disposing Home and starting the run.
        Global.ChangeInterface(FUIInterfaceId.Game);
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Home);
        SingletonManagerBase<GameManager>.GetInstance().StartGame(homeId);
    }
    /// <summary>
    /// 游戏界面到暂停界面
    /// </summary>
    public static void GameToPause()
    {
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetPause();
        // Always freezes time; the overload below can pause the camera without stopping time.
        SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 0;
    }
    /// <summary>
    /// 游戏界面到暂停界面 (可以选择是否停止时间移动)
    /// </summary>
    public static void GameToPause(bool timePause)
    {
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetPause();
        if (timePause)
        {
            SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 0;
        }
    }
    /// <summary>
    /// 从暂停界面到游戏界面
    /// </summary>
    public static void TeachPauseToGame()
    {
        // Restores time scale 1 immediately, unlike PauseToGame.
        SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 1;
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetResume();
    }
    /// <summary>
    /// 从暂停界面到游戏界面
    /// </summary>
    public static void PauseToGame()
    {
        // Hands the resume to TimeManager.DoTimeScale instead of setting the scale to 1 at once.
        SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.5f, 1f, 1.5f);
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetResume();
    }
    /// <summary>
    /// 暂停界面到结算界面
    /// </summary>
    public static void PauseToResult()
    {
        // Restores time scale 1 before starting the result transition and its teardown coroutine.
        SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 1;
        GameToResult();
    }
    #endregion
    #region 进入隧道相关
    /// <summary>
    /// 是否进入隧道锁   在隧道口加了前屏蔽  不会在遇到障碍物  死亡后复活才失效
    /// </summary>
    /// <returns></returns>
    public static bool IsInTunnel()
    {
        return Constant.isInTunnelLock;
    }

    #endregion
    #region 碰到敌人对象锁  不会死亡
    /// <summary>
    /// 是否进入碰到敌人锁
    /// </summary>
    public static bool IsHitEnemyLock()
    {
        return Constant.isHitEnemyLock;
    }
    /// <summary>
    /// 进入碰到敌人对象模式  摄像机固定视觉
    /// </summary>
    public static void SetInHitEnemy()
    {
        // The lock is set before the player and enemy are told to enter the hit-enemy mode.
        Constant.isHitEnemyLock = true;
        SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().SetInHitEnemy();
        SingletonManagerBase<EnemyManager>.GetInstance().SetInHitEnemyMoveCenter();
    }
    public static void SetOutHitEnemy()
    {
        Constant.isHitEnemyLock = false;
        // Leaving the mode also clears TerrainManagerV3's EnemyHitEvent.
        SingletonManagerBase<TerrainManagerV3>.GetInstance().EnemyHitEvent = null;
        SingletonManagerBase<EnemyManager>.GetInstance().SetOutHitEnemy();
    }
    #endregion

    #region 摄像机高度调整
    /// <summary>
    /// 设置摄像机的Y高度
    /// </summary>
    /// <param name="targetY"></param>
    public static void SetCameraTargetY(float targetY)
    {
        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetTargetY(targetY);
    }

    #endregion

    private void SetGameUIPauseVisible(bool isVisible)
    {
        // Expects the GameUI window to exist whenever this is called.
        FUIWindow_GameUIVO window = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
        window.SetPauseBtnVisible(isVisible);
    }

    #region 解决游戏在运行时使用多任务返回游戏卡顿的问题 使用OnApplicationFocus函数
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
        }
        else
        {
            // Losing focus during a non-tutorial run opens the refocus popup and pauses; nothing
            // happens when the game is over, the camera is already paused or the popup is already
            // open. Gaining focus does nothing here.
            if (!SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame() && GameManager.IsRun())
            {
                if (GameManager.IsGameOver()) return; //死亡了不需要 
                if (SingletonManagerBase<GameManager>.GetInstance().gameStage != GameState.Run) return;
                if (SingletonManagerBase<GameManager>.GetInstance().cameraContrl.isPause) return; //目前游戏界面有弹出框
                //是否已有窗口弹出
                FUIWindow_GameRefocusUIVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().GetWindowById<FUIWindow_GameRefocusUIVO>(FUIWindowId.GameRefocusUI);
                if (window != null) return; //已有窗口弹出
                //弹出界面
                SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.GameRefocusUI);
                GameToPause();
            }

        }
    }
    private void OnApplicationPause(bool pauseStatus){
    }
    #endregion
    #region 特例使用变量
    public Camera m_Camera;
    /// <summary>
    /// Written by FixedUpdate on every physics step once a camera is set.
    /// </summary>
    public static Quaternion cameraQuaternion = Quaternion.identity;
    Quaternion direction;
    #endregion

    #region 宝箱引导
    private static Action<int, string> mp;

    #endregion
}
//关卡小组都放在此关卡总数据内
public class LDTerrainGroupData
{
    /// <summary>
    /// Must be set before ResetLock or Create, since both read lockNum from it.
    /// </summary>
    public TerrainGroupInfoPO groupInf;
    /// <summary>
    /// 锁剩余场景多少个重新开启
    /// </summary>
    public int lockCount;
    /// <summary>
    /// 是否已被创建  过一段时间后它才能重新被创建
    /// </summary>
    public bool isCreate;
    /// <summary>
    /// 50 while the group is available, 0 while it is locked after Create.
    /// </summary>
    public int weight = 50;
    public void ResetLock()
    {
        isCreate = false;
        lockCount = groupInf.lockNum;
        weight = 50;
    }
    /// <summary>
    /// Counts down only while the group is created and resets it once lockCount drops below 0. With
    /// lockNum 3, Create sets 3, then Update gives 2, 1, 0, -1, and the fourth call makes the group
    /// available again.
    /// </summary>
    public void Update()
    {
        if (isCreate)
        {
            lockCount -= 1;
            if (lockCount < 0)
            {
                ResetLock();
            }
        }
    }
    /// <summary>
    /// Calling Create again while the group is already created changes nothing, so the lock
    /// countdown is not restarted.
    /// </summary>
    public void Create()
    {
        if (isCreate)
        {
            return;
        }
        isCreate = true;
        weight = 0;
        lockCount = groupInf.lockNum;
    }

}
//一个关卡小场景总数据
public class LDLevelGroupData
{
    /// <summary>
    /// 小场景组id
    /// </summary>
    public int groupId;
    /// <summary>
    /// 小场景组信息 第一级
    /// </summary>
    public List<List<LDTerrainGroupData>> terrainGroupsInfos;
    /// <summary>
    /// 下一种小场景组可能出现的小场景组  跳转小组数据
    /// </summary>
    public Dictionary<int, List<LDTerrainGroupData>> finalGroupIds;
}
/// <summary>
/// 关卡隧道配置数据
/// </summary>
public class LDLevelTunnelData
{
    /// <summary>
    /// 隧道小组特殊关卡ID
    /// </summary>
    public int specialLevelId;
    /// <summary>
    /// 下一种小场景组可能出现的小场景组  跳转小组数据
    /// </summary>
    public Dictionary<int, List<LevelGroupInfoPO>> finalGroupIds = new Dictionary<int, List<LevelGroupInfoPO>>();
}
/// <summary>
/// levelGroupDatas and poolTerrainIds start out null and must be assigned before
/// AddTerrainIdToPoolId is used.
/// </summary>
public class LDLevelData
{
    /// <summary>
    /// 关卡主场景的ID
    /// </summary>
    public int levelId;
    /// <summary>
    /// 小组场景数据
    /// </summary>
    public List<LDLevelGroupData> levelGroupDatas;
    /// <summary>
    /// 对象池子信息
    /// </summary>
    public Dictionary<long, long> poolTerrainIds;


    /// <summary>
    /// Maps each terrain id to itself and skips ids already present, so an id shared by several
    /// groups is stored once. For example, ids [7, 9, 7] add keys 7 and 9.
    /// </summary>
    public void AddTerrainIdToPoolId(TerrainGroupInfoPO tg)
    {
        for (int i = 0; i < tg.terrainIds.Count; i++)
        {
            long key = tg.terrainIds[i];
            long vObject = -1;
            if (poolTerrainIds.TryGetValue(key, out vObject))
            {
                continue;
            }
            poolTerrainIds.Add(key, key);
        }
    }

}
