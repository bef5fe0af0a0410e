/*
 * Drives the home screen. It loads home terrain prefabs and slides them in and out when the player
 * switches homes. It owns the character shown on the stage and plays the short intro that turns
 * the idle character into a running one. Create must run first: it fills the home list, builds the
 * default home and then creates the player through ReleaseGame. The _isReadyHome flag is cleared
 * while a home switch or role move is in flight and set again when it settles, while Update and
 * FixedUpdate animate idle poses and scroll the home.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class HomeManager : SingletonManagerBase<HomeManager> {
    private HomeControl curHomeCtrl;
    public HomeControl CurHomeCtrl
    {
        get
        {
            return curHomeCtrl;
        }
    }
    /// <summary>
    /// The character on the stage, replaced by ChangeRole; every home animation here moves this
    /// transform.
    /// </summary>
    private PlayerController playerController;
    private const float STAGE_PLAYER_X = -4.92f;
    /// <summary>
    /// Handle of the running PlayerHomeToRun coroutine, kept so ReleaseGame can stop the intro
    /// midway.
    /// </summary>
    private Coroutine coroutine;

    private List<HomeInfoPO> homeList = new List<HomeInfoPO>();

    /// <summary>
    /// Static, so it outlives home switches; BuyUnLockHome sets it, and MoveRole then plays the
    /// unlock celebration instead of the walk-in ending.
    /// </summary>
    public static bool isFirstOpenScene = false;

    /// <summary>
    /// Seconds spent in the free state since the last special idle pose; UpdateHomePlayer adds to
    /// it and resets it.
    /// </summary>
    public float _freeTime;

    private bool _isReadyHome = true;

    public IEnumerator Create()
    {
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().
            GetPrototypeDic<HomeInfoPO>();
        foreach (HomeInfoPO o in dic.Values)
        {
            homeList.Add(o);
        }

        int id = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
        // With isAction false, ChangeHome reaches no yield, so the coroutine runs to its end
        // inside this call and curHomeCtrl is set before ReleaseGame below uses it.
        ChangeHomeCtrl(id, false);
        yield return 0;
        ReleaseGame();
    }

    /// <summary>
    ///切换家园
    /// </summary>
    /// <param name="homeId"></param>
    public void ChangeHomeCtrl(int homeId,bool isAction,bool isLeft = true)
    {
        StartCoroutine(ChangeHome(homeId, isAction,isLeft));
    }

    IEnumerator ChangeHome(int homeId, bool isAction,bool isLeft)
    {
        // Cleared here and set back only at the end of each branch below, so isRandyHome reports
        // false for the whole switch.
        _isReadyHome = false;
        if (curHomeCtrl != null)
        {
            if (isAction)
            {
                // Example with isLeft true: offsetZ is -20, so the old home slides from its z to z
                // - 20 and the player to -11 + 20 = 9 within 0.1 s, before the old home is
                // released and destroyed.
                float offsetZ = isLeft ? -20 : 20;
                float moveTime = 0.1f;
                curHomeCtrl.transform.DOMoveZ(curHomeCtrl.transform.position.z + offsetZ, moveTime);
                playerController.transform.DOMoveZ(-11 - offsetZ, moveTime);
                yield return new WaitForSeconds(moveTime);
            }

            curHomeCtrl.ReleaseHome();
            Object.DestroyObject(curHomeCtrl.gameObject);
        }

        int resId = 0;
        // The home table gives the terrain resource id; the prefab is cloned and placed at z =
        // -43, the resting spot for every home.
        HomeInfoPO homeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);
        resId = homeInf.homeTerrainId;
        var prefab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(resId);
        prefab.obj.transform.position = new Vector3(0, 0, -43);
        var ctrl = prefab.obj.GetComponent<HomeControl>();
        ctrl.InitHome(homeId);
        curHomeCtrl = ctrl;

        SHome home = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
        // Locked homes are drawn gray.
        curHomeCtrl.SetMeshRandererGray(home.isLock);

        if (isAction)
        {
            float offsetZ = isLeft ? -20 : 20;
            // The new home enters from the same side: with isLeft true it starts at z = -63 and
            // slides to -43 over 0.5 s.
            prefab.obj.transform.position = new Vector3(0, 0, -43 + offsetZ);
            float moveTime = 0.5f;
            prefab.obj.transform.DOMoveZ(-43, moveTime);
            yield return new WaitForSeconds(moveTime);
            // An unlocked home gets the player walked back in, and MoveRole sets the ready flag
            // when done; a locked home sets the flag at once and opens the unlock popup for this
            // home id.
            if (!home.isLock)
            {
                StartCoroutine(MoveRole(isLeft,homeId));
            }
            else
            {
                _isReadyHome = true;
                FUIWindow_Lock_buildingVO.SetHomeId(homeId);
                SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Lock_building);
            }
        }
        else
        {
            _isReadyHome = true;
        }
    }

    IEnumerator MoveRole(bool isLeft,int homeId)
    {
        // The walk clip matching the direction plays only on a normal switch; after an unlock the
        // player keeps its current state.
        NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");
        if (!isFirstOpenScene)
        {
            if (isLeft)
            {
                playerController.ChangeState(PlayerEntityHomeMoveL.Instance);
            }
            else
            {
                playerController.ChangeState(PlayerEntityHomeMoveR.Instance);
            }
        }
        // The player returns to z = -11 in 0.533 s, then a further 0.733 s passes, 1.266 s in all,
        // before the ending below.
        float moveTime = 0.533f;
        playerController.transform.DOMoveZ(-11, moveTime);
        yield return new WaitForSeconds(moveTime);
        yield return new WaitForSeconds(0.733f);

        if (isFirstOpenScene)
        {
            // After an unlock, the hero plays its determine clip under a scene_open effect, and
            // 2.6 s later the home UI runs its unlock-in display for this home.
            playerController.SetAniActionName("hero_determine", false);
            EffectBase effect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.scene_open, playerController.transform.position);
            effect.ReStart(true);
            yield return new WaitForSeconds(1.6f);
            yield return new WaitForSeconds(1f);
            SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
            SetHomeUIUnLockIn(shome);
        }
        else
        {
            playerController.ChangeHomeHeroMoveEnd();
        }

        _isReadyHome = true;
    }

    public IEnumerator BuyUnLockHome(int homeId)
    {
        // Set before MoveRole so that it takes the unlock branch; the lock is then cleared, saved
        // and the gray tint removed before the player walks in from the left.
        isFirstOpenScene = true;
        SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
        shome.isLock = false;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveHome();
        curHomeCtrl.SetMeshRandererGray(shome.isLock);
        yield return StartCoroutine(MoveRole(true, homeId));
    }

    private void SetHomeUIUnLockIn(SHome shome)
    {
        FUIWindow_HomeUIVO interfaceVO = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO>(FUIWindowId.HomeUI);
        interfaceVO.CustomHomeUIUnLockIn(shome);
    }

    /// <summary>
    /// True when no home switch or role move is running.
    /// </summary>
    public bool isRandyHome()
    {
        return _isReadyHome;
    }

    /// <summary>
    /// 改变角色
    /// </summary>
    /// <param name="roleId"></param>
    public void ChangeRole(int roleId)
    {
        // The old player is released through PlayerManager before the new one is built for roleId,
        // placed at x = -4.92, z = -11 and turned to yaw 90.
        SingletonManagerBase<PlayerManager>.GetInstance().ReleaseGame();
        playerController = null;
        playerController = SingletonManagerBase<PlayerManager>.GetInstance().CreatePlayer(roleId);
        playerController.transform.position = new Vector3(STAGE_PLAYER_X, 0, -11);
        playerController.transform.eulerAngles = new Vector3(0, 90, 0);
    }

    public void StartGame()
    {
        curHomeCtrl.StartGame();
        // StartToRun creates the NPCs and keeps the intro coroutine handle.
        StartToRun();
    }

    public void ReleaseGame()
    {
        // Resets the stage for the home screen: enemies and home objects are released, the player
        // is rebuilt from the selected hero, the camera returns home and any running intro is
        // stopped.
        SingletonManagerBase<EnemyManager>.GetInstance().ReleaseGame();
        curHomeCtrl.ReleaseGame();
        int roleId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        ChangeRole(roleId);
        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.CallCameraHome();
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }

    public void StartToRun()
    {
        SingletonManagerBase<EnemyManager>.GetInstance().CreateGameNPC();
        coroutine = StartCoroutine(PlayerHomeToRun());
    }

    /// <summary>
    /// 加载处理
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayerHomeToRun()
    {
        // The intro takes about 1.02 s: a 0.02 s turn to yaw 64, then a 0.4 s move to (-2.98, 0,
        // -6.75) while turning to 17.8, then 0.6 s to x = 0, z = -1 facing forward, after which
        // the game enters the Run state.
        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.CallStart();
        float frame1Time = 0.4f;
        float frame2Time = 0.6f;

        playerController.SetFreeToRun();

        playerController.transform.DORotate(new Vector3(0, 64, 0), 0.02f, RotateMode.Fast).SetEase(Ease.InQuad);
        yield return new WaitForSeconds(0.02f);
        playerController.transform.DOMove(new Vector3(-2.98f, 0, -6.75f), frame1Time).SetEase(Ease.InQuad);
        playerController.transform.DORotate(new Vector3(0, 17.8f, 0), frame1Time, RotateMode.Fast).SetEase(Ease.InQuad);
        yield return new WaitForSeconds(frame1Time);
        playerController.transform.DORotate(new Vector3(0, 0, 0), frame2Time, RotateMode.Fast).SetEase(Ease.InQuad);
        playerController.transform.DOMoveX(0, frame2Time).SetEase(Ease.InQuad);
        playerController.transform.DOMoveZ(-1, frame2Time).SetEase(Ease.InQuad);
        yield return new WaitForSeconds(frame2Time);
        SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
    }

    /// <summary>
    /// 执行特殊动作时间
    /// </summary>
    private static float changeSpecialFreeTime
    {
        get
        {
            // Each read draws a fresh threshold between 4 and 8 seconds.
            float ret = Random.Range(4f, 8f);
            return ret;
        }
    }
    /// <summary>
    /// The first threshold is 6 s; later ones come from changeSpecialFreeTime.
    /// </summary>
    private float _changeSpecial = 6;
    /// <summary>
    /// 更行选角色
    /// </summary>
    void UpdateHomePlayer()
    {
        if(playerController != null)
        {
            // Time accumulates only while the player is in the plain free state; once it passes
            // the threshold, the special idle pose plays, the count restarts at 0 and a new
            // threshold is drawn.
            if(playerController.mStateMachine.CurrentState == PlayerEntityFree.Instance)
            {
                if(_freeTime > _changeSpecial)
                {
                    playerController.ChangeState(PlayerEntitySpecialFree.Instance);
                    _freeTime = 0;
                    _changeSpecial = changeSpecialFreeTime;
                }
                else
                {
                    _freeTime += Time.deltaTime;
                }
            }
        }

    }

    protected override void Update()
    {
        // Idle poses run only on the stage while the Home interface is shown.
        if (GameManager.IsStage() && FUIManager.Instance.IsShowInterface(FUIInterfaceId.Home))
        {
            UpdateHomePlayer();
        }
    }

    private void FixedUpdate()
    {
        if (Constant.isUseFixedUpdate)
        {
            // Each fixed step moves the home back along its local z by the current game speed
            // until the run distance passes five terrain lengths; with a terrain length of 100, it
            // stops after 500.
            float delta = TerrainManagerV3.GameSpeedTimeNow;
            if (TerrainManagerV3.CurRunDistance > Global.GetConstants().terrainLength * 5)
            {//家园逻辑
                return;
            }
            
            curHomeCtrl.transform.Translate(Vector3.back * 1 * delta);
        }
    }


    //获取家园数据
    public HomeInfoPO GetHomeInf(int homeId)
    {
        // Linear search over the list filled in Create; logs an error and returns null when no
        // entry has this id.
        for (int i = 0; i < homeList.Count; i++)
        {
            if (homeId == homeList[i].id)
            {
                return homeList[i];
            }
        }
        Debug.LogError("未找到对应:" + homeId + ",HomeInfoPO");
        return null;
    }

    /// <summary>
    /// 进入升级家园改变角色动作
    /// </summary>
    public void HomeUpgradeRoleStart()
    {
        playerController.ChangeState(PlayerEntityRun.Instance);
        // The player shrinks to nothing over 0.1 s while the upgrade view is open.
        playerController.transform.DOScale(0, 0.1f);
    }

    /// <summary>
    /// 退出升级家园后改变角色动作
    /// </summary>
    public void HomeUpgradeRoleEnd()
    {
        playerController.ChangeState(PlayerEntityFree.Instance);
        // Full scale comes back at once, with no tween, before the hero_build3 clip plays.
        playerController.transform.localScale = Vector3.one;
        playerController.SetAniActionName("hero_build3", false);
    }



}
