/*
 * Drives the home upgrade window, where each build entry of the selected home is raised one level
 * at a time up to LEVEL_MAX. ReStart either refreshes the existing entries, when the same home is
 * shown again, or rebuilds them through CreateEntry. The entry buttons route to CallUpgrade, which
 * pays by rewarded ad, by a normal consume, or through a shortfall popup. Every paid path runs
 * Upgrade to save the new level and raise the score multiplier, and starts the UpgradeAnimation
 * coroutine. UpgradeGuard blocks blank-click exits while that animation plays, and isBackInterface
 * makes the exit run once per visit.
 */
using FairyGUI;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game;
using @global;

public class FUIWindow_HomeUpgradeVO : FUIWindowBase
{
    public const int LEVEL_MAX = 5;

    /// <summary>
    /// Prototype data for the home being shown, reloaded only when Constant.Select_HomeId changes.
    /// </summary>
    private HomeInfoPO homeInf;
    /// <summary>
    /// Starts at -1 so that the first ReStart always takes the full rebuild path.
    /// </summary>
    private int curHomeId = -1;
    /// <summary>
    /// Holds only the visible entries, in list order, so entryList[i] belongs to typeId i + 1.
    /// </summary>
    private List<UI_qianghuashengji> entryList = new List<UI_qianghuashengji>();
    /// <summary>
    /// True while an upgrade animation runs or once a blank click has started leaving, so further
    /// blank clicks are ignored.
    /// </summary>
    private bool UpgradeGuard;
    /// <summary>
    /// Static, so the single icon chosen for a free ad upgrade is shared by every instance of this
    /// window, and it is cleared each time ad readiness is re-checked or an ad finishes.
    /// </summary>
    public static UI_list_build _freeBuild;
    private bool isBackInterface = false;
    protected UI_HomeUpgrade _fui;


    #region 初始化
    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_Btn_guanbi, BackInterface, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_BJ_daojushuru1.m_Btn_goumai, PopPayUI, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_teach_sc_xiaohao, TeachUpgradeSC, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_AnyTouch, OnBlankClick, null);
        _fui.m_ding.m_ding.visible = true;
    }

    public override void ReAwake()
    {
    }

    void OnInitWindow()
    {
        Init();
    }
    /// <summary>
    /// Binds the three top bars to gold, firecracker and diamond. Only the firecracker bar is
    /// passed true.
    /// </summary>
    private void Init()
    {
        _fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold, false);
        _fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, true);
        _fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond, false);

    }
    #endregion

    #region btn events

    /// <summary>
    /// Releases the effects and both button handlers of every slot in each entry, then empties
    /// entryList. It must run before the entries are re-registered, or the old handlers would
    /// remain bound.
    /// </summary>
    private void RemoveBtnEvent()
    {
        for (int i = 0; i < entryList.Count; i++)
        {
            UI_qianghuashengji com = entryList[i];
            com.ReleaseChildEffect();
            for (int ii = 0; ii < LEVEL_MAX; ii++)
            {
                SingletonManagerBase<FUIEventManager>.GetInstance().ReleseBtn(com.GetCurrBtn(ii));
                SingletonManagerBase<FUIEventManager>.GetInstance().ReleseBtn(com.GetCurrFreeBtn(ii));
            }
        }
        entryList.Clear();
    }
    #endregion

    #region 新手相关
    /// <summary>
    /// Returns the first entry, so it needs CreateEntry to have added at least one entry first.
    /// </summary>
    public UI_qianghuashengji GetTeachType()
    {
        return entryList[0];
    }
    #endregion

    public override void DisposeWindow()
    {
        RemoveBtnEvent();
        _fui.m_List.RemoveChildren(0, -1, true);
        base.DisposeWindow();     
    }

    /// <summary>
    /// On a return to the same home, this resets the guard and refreshes currency, score and icons
    /// without re-registering buttons. On any other home, it reloads the prototype and rebuilds the
    /// entries. Both paths ask whether the rewarded ad is ready and then pick and show a
    /// free-upgrade icon.
    /// </summary>
    public override void ReStart()
    {
        isBackInterface = false;
        if (curHomeId == Constant.Select_HomeId)
        {
            UpgradeGuard = false;
            NotifUpdateCurrent(null);
            UpdateScore();
            RefushIcon();

            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.home_upgrade, (isOpen)=> 
            {
                _freeBuild = null;
                if (isOpen)
                {
                    UpdateAwardAdBtn();
                }
                RefreshAwardBtn();
            });
            return;
        }
        curHomeId = Constant.Select_HomeId;
        homeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(Constant.Select_HomeId);
        CreateEntry();
        NotifUpdateCurrent(null);
        UpdateScore();
        SingletonManagerBase<TeachManager>.GetInstance().ReStartHomeUpgrade(this);

        SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.home_upgrade, (isOpen) =>
        {
            _freeBuild = null;
            if (isOpen)
            {
                UpdateAwardAdBtn();
            }
            RefreshAwardBtn();
        });
    }

    /// <summary>
    /// Gathers every icon whose button has isUpgradeItem set and picks one at random. With five
    /// candidates, Random.Range(0, 5) yields an index from 0 to 4. If no icon qualifies, _freeBuild
    /// stays null.
    /// </summary>
    private void UpdateAwardAdBtn()
    {
        List<UI_list_build> l_freeBulid = new List<UI_list_build>();
        for (int i = 0; i < entryList.Count; i++)
        {
            UI_qianghuashengji com = entryList[i];
            for (int ii = 0; ii < LEVEL_MAX; ii++)
            {
                if (com.icons[ii].m_Btn_buidl.isUpgradeItem)
                {
                    l_freeBulid.Add(com.icons[ii]);
                }
            }
        }

        if (l_freeBulid.Count > 0)
            _freeBuild = l_freeBulid[UnityEngine.Random.Range(0, l_freeBulid.Count)];
    }

    private void RefreshAwardBtn()
    {
        // Checks isUpgradeItem again, because icons may have been reset since the pick was made.
        if (_freeBuild != null && _freeBuild.m_Btn_buidl.isUpgradeItem)
        {
            _freeBuild.m_Com_build.visible = false;
            _freeBuild.m_BJ_duihao.visible = false;
            _freeBuild.m_Btn_buidl.isAdFree = true;
            _freeBuild.m_Btn_mianfei.visible = true;
            _freeBuild.m_Btn_mianfei.m_title.text = "免费升级";
            // A times value of -1 makes the FairyGUI transition loop until it is stopped.
            _freeBuild.t_huxi.Play(-1, 0f, () =>
            {
            });
            _freeBuild.m_Btn_buidl.ShowSelect();
        }
    }

    private void UpdateScore()
    {
        int multiple = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple;
        long temp = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().highScores;
        _fui.m_com_defen.SetScoreMultiple(multiple);
        // For example, a multiplier of 3 displays as "x3".
        _fui.m_com_defen.m_shuzi.m_blink.m_shuzi.text = "x" + multiple;
        _fui.m_com_defen.SetScore(temp);
    }

    /// <summary>
    /// Shows the first GetEntryCount children of the four list slots and hides the rest. Each slot
    /// button gets the index i * LEVEL_MAX + ii, and CallUpgrade decodes that index back. For entry
    /// 2 and slot 3 the index is 13.
    /// </summary>
    private void CreateEntry()
    {
        RemoveBtnEvent();
        int stype = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntryCount(curHomeId);
        SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(curHomeId);
        for (int i = 0; i < 4; i++)
        {
            var com = _fui.m_List.GetChildAt(i) as UI_qianghuashengji;
            if (i < stype)
            {
                com.visible = true;
                int scooterLevel = i + 1;
                int entyLevel = SingletonManagerBase<UserDataManager>.GetInstance().GetHomeEntryLevel(shome, scooterLevel);
                com.ResetUpgrade(curHomeId, scooterLevel, entyLevel);
                entryList.Add(com);

                for (int ii = 0; ii < LEVEL_MAX; ii++)
                {
                    com.RestIcon(ii, entyLevel);
                    SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(com.GetCurrBtn(ii), i * LEVEL_MAX + ii, CallUpgrade, com);
                    SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(com.GetCurrFreeBtn(ii), i * LEVEL_MAX + ii, CallUpgrade, com);
                }
            }
            else
            {
                com.visible = false;
            }
        }
    }
    /// <summary>
    /// Also runs as the observer for "ui_refresh_currency". Direct calls pass null, since the
    /// notification is not read.
    /// </summary>
    private void NotifUpdateCurrent(Notification notif)
    {
        _fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency();
        _fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency();
        _fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency();
    }

    #region mouse click
    /// <summary>
    /// Sets the guard before leaving, so a second blank click during the exit does nothing.
    /// </summary>
    private void OnBlankClick(FUIEventCallBack callback)
    {
        if (UpgradeGuard)
        {
            return;
        }
        UpgradeGuard = true;
        BackInterface(callback);
    }

    void PopPayUI(FUIEventCallBack callBack)
    {
        FUIManager.Instance.ShowInterface(FUIInterfaceId.PayTheMall);
        Debug.Log("打开支付界面!");
    }

    void BackInterface(FUIEventCallBack callBack)
    {
        if (isBackInterface) return;
        isBackInterface = true;

        PressBLogic();
    }

    /// <summary>
    /// Decodes the button index: 13 gives typeId 13 / 5 + 1 = 3 and slot 13 % 5 = 3. Only the slot
    /// equal to the current level, which is the next one to build, reacts; other slots are ignored.
    /// </summary>
    void CallUpgrade(FUIEventCallBack callBack)
    {
        UI_qianghuashengji com = (UI_qianghuashengji)callBack.data;
        SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(curHomeId);
        int typeId = callBack.index / LEVEL_MAX + 1;
        int level = SingletonManagerBase<UserDataManager>.GetInstance().GetHomeEntryLevel(shome, typeId);

        int idx = callBack.index % LEVEL_MAX;
        if (idx == level)
        {
            HomeUpgradeInfoPO upgradeInf = com.GetUpgradeInf(level);
            if (com.icons[idx].m_Btn_buidl.isAdFree)
            {
                // The ad callback treats type 1 as a completed view. Only then is the upgrade
                // applied, while _freeBuild is cleared either way.
                SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.home_upgrade, (type, desc) =>
                {
                    _freeBuild = null;
                    if (type == 1)
                    {
                        SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(UpgradeAnimation(upgradeInf));
                        Upgrade(shome, com, typeId, level + 1, idx);
                    }                    
                    Debug.Log("Home Upgrade AD paly:" + type + " |desc:" + desc);
                });
            }
            else if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(upgradeInf.buyConsumeId, true, true))
            {
                SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(UpgradeAnimation(upgradeInf));
                Upgrade(shome, com, typeId, level + 1, idx);
            }
            else
            {
                ConsumeInfoPO consumePo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(upgradeInf.buyConsumeId);
                Currency currency = (Currency)consumePo.value1;
                // A shortfall in any currency other than gold opens the juesekubao popup for that
                // currency, and nothing else happens.
                if (currency != Currency.Gold)
                {
                    FUIWindow_juesekubaoVO juesekubaoWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
                    juesekubaoWindow.targetCurrencyType = (int)currency;
                    return;
                }

                long currValue = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(currency);
                int targetValue = consumePo.value2;
                int remainValue = targetValue - (int)currValue;
                Currency returnCurrency = Currency.Firecracker;

                // Converts the gold shortfall into a firecracker cost. The divisor shrinks with
                // the level: 60, 59, 56, 51 and 44 for levels 0 to 4. For example, a target of 500
                // against 200 held at level 2 gives 300 / 56 = 5. The clamp makes the cost at
                // least 1, so a shortfall of 30 at level 0, where 30 / 60 = 0, becomes 1.
                int returnNum = remainValue / (60 - (int)Mathf.Pow(level, 2));
                returnNum = Mathf.Clamp(returnNum, 1, int.MaxValue);
                FUIWindow_TishiwenziVO window = (FUIWindow_TishiwenziVO)SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Tishiwenzi);
                window.Initialize(currency, remainValue, returnCurrency, returnNum, ()=> 
                {
                    SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(UpgradeAnimation(upgradeInf));
                    Upgrade(shome, com, typeId, level + 1, idx);
                });
            }
        }
    }

    /// <summary>
    /// Builds a synthetic click with index 1, which is typeId 1 and slot 1 of the first entry. It
    /// upgrades only if that entry is at level 1, and the teaching step is marked finished in
    /// either case.
    /// </summary>
    void TeachUpgradeSC(FUIEventCallBack callBack)
    {
        FUIEventCallBack upgradeCall = new FUIEventCallBack();
        upgradeCall.data = GetTeachType();
        upgradeCall.index = 1;
        CallUpgrade(upgradeCall);
        SingletonManagerBase<TeachManager>.GetInstance().HomeUpgradeFinish(this);
    }
    #endregion

    #region 升级处理
    /// <summary>
    /// Redraws every slot of each entry from the levels stored in UserDataManager.
    /// </summary>
    void RefushIcon()
    {
        SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(curHomeId);
        for (int i = 0; i < entryList.Count; i++)
        {
            UI_qianghuashengji com = entryList[i];
            int typeId = i + 1;
            int level = SingletonManagerBase<UserDataManager>.GetInstance().GetHomeEntryLevel(shome, typeId);
            for (int ii = 0; ii < LEVEL_MAX; ii++)
            {
                com.RestIcon(ii, level);
            }
        }
    }

    /// <summary>
    /// Stores the new level, refreshes the icons, adds one to the user's score multiplier and
    /// saves. The statistics event sends the new multiplier as "level", the home id as "tid" and
    /// the entry as "type".
    /// </summary>
    void Upgrade(SHome shome, UI_qianghuashengji com, int typeId, int nextLevel, int index)
    {
        SingletonManagerBase<UserDataManager>.GetInstance().SetHomeData(shome.id, typeId, nextLevel);
        com.ResetLevel(nextLevel);
        //重置icon
        RefushIcon();

        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple += 1;//单体家 每升级一次 分数就增加倍
        SingletonManagerBase<UserDataManager>.GetInstance().SaveHomeUpgrade();

        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("level", string.Empty + SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple);
        eventValues.Add("tid", string.Empty + shome.id);
        eventValues.Add("type", string.Empty + typeId);
        BXStatisticsManage.Instance.Event("HOME_UPGRADE", eventValues);
        Global.StatisticsBuildLv(nextLevel);
    }

    /// <summary>
    /// Sets UpgradeGuard while it waits through upgradeActionTime plus 1.49 s, the effect sequence
    /// of about 3.43 s, and 0.8 s. If every entry is maxed and the next home is locked, it leaves,
    /// unlocks and saves that home, and moves the home UI right; in that branch it does not clear
    /// the guard. Otherwise the guard is cleared when the end transition completes.
    /// </summary>
    IEnumerator UpgradeAnimation(HomeUpgradeInfoPO upgradeInf)
    {
        UpgradeGuard = true;

        // The same condition chooses between the start and end transition pairs, so both halves of
        // an animation come from one set.
        if(Global.isLiuHai() || Global.isQuanMian())
        {
            _fui.t_XBuildStart.Play();
        } else
        {
            _fui.t_BudingStart.Play();
        }
       
        SingletonManagerBase<HomeManager>.GetInstance().HomeUpgradeRoleStart();
        NotificationCenter.DefaultCenter().PostNotification("h_upg_type", upgradeInf);
        yield return new WaitForSeconds(upgradeInf.upgradeActionTime);
        yield return new WaitForSeconds(1.49f);
        yield return StartCoroutine(CreateUpgradeEffect());
        SingletonManagerBase<HomeManager>.GetInstance().HomeUpgradeRoleEnd();
        yield return new WaitForSeconds(0.8f);

        SHome nextHome = null;
        if (IsCurHomeUpgradeMax() && IsLockNextHome(out nextHome))
        {
            FUIManager.Instance.BackInterface();
            nextHome.isLock = false;
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveHome();
            FUIWindow_HomeUIVO window = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO>(FUIWindowId.HomeUI);
            window.CustomClickRight();
        }
        else
        {
            if (Global.isLiuHai() || Global.isQuanMian())
            {
                _fui.t_XBuildEnd.Play(() =>
                {
                    UpgradeGuard = false;
                });
            } else
            {
                _fui.t_BudingEnd.Play(() => { UpgradeGuard = false; });
            }
        }
    }
    /// <summary>
    /// Plays the first particle for 0.6 s. It then flies a second particle to the score digits,
    /// whose position is converted to global coordinates, for 0.5 s. After the multiplier action,
    /// UpdateScore shows the raised multiplier.
    /// </summary>
    IEnumerator CreateUpgradeEffect()
    {
        Vector3 pos =  Constant.homeBudingParticlePos;
        Debug.Log("起点坐标：" + pos);

        UI_UIShowParticle part1 = Global.CreateParticleFromUI(EffectId.UI_defen1_1, pos);
        _fui.AddChild(part1);
        yield return new WaitForSeconds(0.6f);

        _fui.RemoveChild(part1, true);

        part1 = Global.CreateParticleFromUI(EffectId.UI_defen1_2, pos);
        _fui.AddChild(part1);

        GObject endObj = _fui.m_com_defen.m_shuzi;
        Vector2 p = _fui.m_com_defen.m_shuzi.xy;
        Vector2 screenPos = endObj.LocalToGlobal(p);
        Debug.Log("屏幕坐标：" + screenPos);

        part1.MoveTarget(screenPos);
        yield return new WaitForSeconds(0.5f);

        _fui.RemoveChild(part1, true);

        _fui.m_com_defen.PlayMultipleAction();
        yield return new WaitForSeconds(0.75f);
        UpdateScore();
        yield return new WaitForSeconds(1.58f);
    }

    /// <summary>
    /// Returns false as soon as any entry is below LEVEL_MAX. A home with zero entries counts as
    /// maxed.
    /// </summary>
    private bool IsCurHomeUpgradeMax()
    {
        int stype = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntryCount(curHomeId);
        SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(curHomeId);
        for (int i = 0; i < stype; i++)
        {
            int typeId = i + 1;
            int level = SingletonManagerBase<UserDataManager>.GetInstance().GetHomeEntryLevel(shome, typeId);
            if (level < LEVEL_MAX)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Looks at the home with id curHomeId + 1. When no prototype exists for it, the method returns
    /// false and sets nextHomeInf to null, so the caller never unlocks past the last home.
    /// </summary>
    private bool IsLockNextHome(out SHome nextHomeInf)
    {
        int nextHomeId = curHomeId + 1;
        HomeInfoPO temp = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(nextHomeId);
        if (temp == null)
        {
            nextHomeInf = null;
            return false;
        }

        SHome nextHome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(nextHomeId);
        nextHomeInf = nextHome;
        return nextHome.isLock;
    }
    #endregion

    /// <summary>
    /// Loads the package, creates the component and attaches this script to its GameObject.
    /// SetWindow then casts the component and runs Init to bind the top bars.
    /// </summary>
    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_HomeUpgrade win = UI_HomeUpgrade.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_HomeUpgradeVO vo = win.displayObject.gameObject.AddComponent((typeof(FUIWindow_HomeUpgradeVO))) as FUIWindow_HomeUpgradeVO;
        vo.SetWindow(win);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_HomeUpgrade)window;
        OnInitWindow();
    }
}
