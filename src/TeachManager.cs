/*
 * Drives the new-player tutorial as a single TeachId stage loaded from and saved to the user's
 * STeach record. Window hooks show the animations and raise the highlighted buttons for the
 * current stage, while action hooks advance the stage, save it and usually redraw the same window.
 * The stage moves from InRunning through the upgrade steps and the treasure box steps to Finish,
 * and some checks compare stages by enum order. A static flag, refreshed each Update, lets other
 * code such as task progress ask whether the tutorial still runs, and a per-run list records which
 * in-game hints have already fired.
 */
using DG.Tweening;
using FairyGUI;
using game;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;


public class TeachManager : SingletonManagerBase<TeachManager>
{
    /// <summary>
    /// The working stage is copied back into _teach only by SaveTeachData, so a SetTeachId without
    /// a later save leaves the record at the older stage.
    /// </summary>
    private STeach _teach;
    private TeachId _teachId;

    /// <summary>
    /// Held only in memory; ReStartResultUI reads it to leave InRunning.
    /// </summary>
    private bool _isTeachGameFinish;

    /// <summary>
    /// Hint types already added in the current run; StartGame and ReleaseGame both clear it.
    /// </summary>
    private List<GameTeachType> _gameTeachState = new List<GameTeachType>();
    
    /// <summary> 有多个引导是关联的, 只要其中一个没有结束就返回true </summary>
    private static bool _isTeachNotFinish;
    /// <summary>
    /// Statistics event names that SaveTeachData sends when the matching stage is saved.
    /// </summary>
    private static string Teach_running_finish = "Teach_running_finish";
    private static string Teach_homeUpgrade_finish = "Teach_homeUpgrade_finish";
    private static string Teach_open_egg = "Teach_open_egg";
    private static string Teach_open_freeEgg = "Teach_open_freeEgg";
    private static string Teach_finish = "Teach_finish";

    /// <summary>
    /// Must run before the other hooks, since _teach stays null until then and SaveTeachData writes
    /// into it.
    /// </summary>
    public void Init()
    {
        _teach = SingletonManagerBase<UserDataManager>.GetInstance().GetTeach();
        _teachId = (TeachId)_teach.teachType;
    }

    void Update()
    {
        // IsTeach returns this cached value, so it lags a stage change by up to one frame and
        // reads false before the first Update.
        _isTeachNotFinish = _IsTeach();
    }

    public void SetTeachId(TeachId id)
    {
        _teachId = id;
    }

    /// <summary>
    /// Each event marks the stage just entered, that is, the step before it is done; e.g. saving
    /// InHomeUpgrade reports Teach_running_finish.
    /// </summary>
    private void SaveTeachData()
    {
        _teach.teachType = (int)_teachId;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveTeach();

        //埋点
        switch (_teachId)
        {
            case TeachId.InRunning:
                break;
            case TeachId.InHomeUpgrade:
                BXStatisticsManage.Instance.Event(Teach_running_finish);
                break;
            case TeachId.UpgradeSc:
                break;
            case TeachId.UpgradeSc_Finish:
                BXStatisticsManage.Instance.Event(Teach_homeUpgrade_finish);
                break;
            case TeachId.InTreasureBox:
                BXStatisticsManage.Instance.Event(Teach_open_egg);
                break;
            case TeachId.TreasureBoxOpenFinish:
                BXStatisticsManage.Instance.Event(Teach_open_freeEgg);
                break;
            case TeachId.TreasureClickFreeFinish:
                break;
            case TeachId.Finish:
                BXStatisticsManage.Instance.Event(Teach_finish);
                break;
        }
    }


    //-------------一局游戏过程引导状态-------------
    public void StartGame()
    {
        _gameTeachState.Clear();
    }

    public void ReleaseGame()
    {
        _gameTeachState.Clear();
    }

    /// <summary> 添加一局游戏过程引导状态 </summary>
    public bool AddGameTeachState(GameTeachType state)
    {
        // Returns true only the first time a state is added in a run; a repeat returns false and
        // changes nothing.
        for (int i=0; i< _gameTeachState.Count; i++)
        {
            var s = _gameTeachState[i];
            if (s == state)
            {
                return false;
            }
        }
        _gameTeachState.Add(state);
        return true;
    }


    public static bool IsTeach() {
        return _isTeachNotFinish;
    }

    private bool _IsTeach()
    {
        if (_teachId == TeachId.Finish)
        {
            return false;
        }
        return true;
    }

    /// <summary> 是否可以游戏里引导 </summary>
    public bool IsTeachGame()
    {
        // True only in the InRunning stage before SetTeachGameFinish has been called.
        if (!_isTeachGameFinish && _teachId == TeachId.InRunning)
        {
            return true;
        }
        return false;
    }

    /// <summary> 是否可以游戏里引导 </summary>
    public bool IsInRunning()
    {
        return _teachId == TeachId.InRunning;
    }

    public bool IsNotInTreasureBox()
    {
        // Relies on TeachId order: every stage declared before InTreasureBox counts.
        return _teachId < TeachId.InTreasureBox;
    }

    public void SetTeachGameFinish()
    {
        _isTeachGameFinish = true;
    }
    
    /// <summary>
    /// Chests spawn when the tutorial is not running or from UpgradeSc_Finish onward; the earlier
    /// stages return false.
    /// </summary>
    public bool IsSpawnTreasureChest()
    {
        if (!IsTeach())
            return true;
        if (_teachId >= TeachId.UpgradeSc_Finish)
            return true;
        return false;
    }

    /// <summary>
    /// Hides the overlay and m_zhu, then reapplies the look of the current stage; a highlighted
    /// button at sortingOrder 100 sits above m_teach_keep at 99.
    /// </summary>
    public void ReStartHomeUI(FUIWindow_HomeUIVO window)
    {
        var _fui = (UI_HomeUI)window.GetFuiWindow();
        _fui.m_teach_keep.visible = false;
        _fui.m_zhu.visible = false;
        switch (_teachId)
        {
            case TeachId.InRunning: // 教新手点击游戏进入游戏
                // FairyGUI Play with -1 repeats the shake without end after a 1 second delay, and
                // it starts only when the intro transition completes.
                _fui.t_Teach_InRunning.Play(() => {
                    _fui.t_Teach_InRun_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.InHomeUpgrade: // 教强化入口
                _fui.t_Teach_InHomeUpgrade.Play(() => {
                    _fui.t_Teach_Qianghua_shake.Play(-1, 1f, null);
                });
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_qianghua.sortingOrder = 100;
                break;
            case TeachId.UpgradeSc_Finish: // 强化完成
                _fui.t_Teach_InRun_shake.Stop();
                _fui.t_Teach_Qianghua_shake.Stop();
                _fui.t_Teach_HomeUpgradeFinish.Play();
                break;
            case TeachId.InTreasureBox:
            case TeachId.TreasureBoxOpenFinish:
            case TeachId.TreasureBuyOpen:
                _fui.t_Teach_InTreasureBox.Play(() => { // 教宝箱
                    _fui.t_Teach_baoxianxiang_shake.Play(-1, 1f, null);
                });
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_baoxianxiang.sortingOrder = 100;
                break;
            case TeachId.TreasureClickFreeFinish: // 宝箱结束
                _fui.t_Teach_baoxianxiang_shake.Stop();
                _fui.t_Teach_TreasureClickFreeFinish.Play();
                _fui.m_zhu.visible = true;
                // Reaching the home screen in TreasureClickFreeFinish completes the tutorial;
                // saving Finish sends the Teach_finish event.
                SetTeachId(TeachId.Finish);
                SaveTeachData();
                break;
            case TeachId.Finish:
                _fui.m_zhu.visible = true;
                break;
        }
    }

    /// <summary> 教学 时 玩家不能升级 </summary>
    public bool IsPlayerUpgradeHint()
    {
        if (_teachId == TeachId.Finish || _teachId == TeachId.TreasureClickFreeFinish)
            return true;
        return false;
    }

    /// <summary>
    /// Advancing cases save the new stage and call this method again to draw it; the recursion ends
    /// because the InHomeUpgrade and InTreasureBox cases never recurse.
    /// </summary>
    public void ReStartResultUI(FUIWindow_ResultUIVO window)
    {
        var _fui = (UI_ResultUI)window.GetFuiWindow();
        _fui.m_teach_keep.visible = false;
        switch (_teachId)
        {
            case TeachId.InRunning:
                if (_isTeachGameFinish)
                {
                    SetTeachId(TeachId.InHomeUpgrade);
                    SaveTeachData();
                    ReStartResultUI(window);
                }
                else {
                    _fui.m_Btn_qianghua.visible = false;
                    _fui.m_Btn_baoxianxiang.visible = false;
                }
                break;
            case TeachId.InHomeUpgrade: // 教强化入口
                _fui.t_Teach_InHomeUpgrade.Play(() => {
                    // A 0 delay starts the shake at once on this screen, unlike the 1 second used
                    // on the home screen.
                    _fui.t_Teach_Qianghua_shake.Play(-1, 0f, null);
                });
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_qianghua.sortingOrder = 100;
                // UpgradeSc is set only in memory here; the saved stage stays InHomeUpgrade until
                // HomeUpgradeFinish saves UpgradeSc_Finish.
                SetTeachId(TeachId.UpgradeSc);

                break;
            case TeachId.UpgradeSc_Finish: // 强化完成
                // The treasure box lesson starts only once addEggSort holds at least one entry;
                // otherwise the box button stays hidden and the stage waits.
                long count = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort.Count;
                if (count > 0)
                {
                    SetTeachId(TeachId.InTreasureBox);
                    SaveTeachData();
                    ReStartResultUI(window);
                }
                else
                {
                    _fui.m_Btn_baoxianxiang.visible = false;
                }
                break;
            case TeachId.InTreasureBox: // 教开宝箱
                _fui.t_Teach_InTerasureChest.Play(() => {
                    _fui.t_Teach_baoxianxiang_shake.Play(-1, 0f, null);
                });
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_baoxianxiang.sortingOrder = 100;
                break;
        }

    }

    /// <summary>
    /// In the two upgrade stages, hides build slot 1 and fills the tutorial button with that
    /// build's icon and purchase cost, amount from value2 and currency icon from the value1 row's
    /// package and item names, before delayShow reveals it.
    /// </summary>
    public void ReStartHomeUpgrade(FUIWindow_HomeUpgradeVO window)
    {
        var _fui = (UI_HomeUpgrade)window.GetFuiWindow();
        _fui.m_teach_keep.visible = false;
        var upgrade = window.GetTeachType();
        var upgradeInfo = upgrade.GetUpgradeInfo();
        switch (_teachId)
        {
            case TeachId.InHomeUpgrade: // 教新手点击强化升级
            case TeachId.UpgradeSc:
                window.GetTeachType().GetTeachBuild(1).visible = false;
                _fui.m_Btn_teach_sc_xiaohao.visible = false;
                _fui.m_Btn_teach_sc_xiaohao.m_Btn_buidl.m_Img_build.icon = UIPackage.GetItemURL("game", upgradeInfo.colorizedIconName);
                
                //升级消耗
                int id = upgradeInfo.buyConsumeId;
                ConsumeInfoPO ipo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(id);
                _fui.m_Btn_teach_sc_xiaohao.m_Com_build.m_title.text = ipo.value2.ToString();
                CurrencyInfoPO cpo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(ipo.value1);
                _fui.m_Btn_teach_sc_xiaohao.m_Com_build.m_icon.icon = UIPackage.GetItemURL(cpo.btnIconName[0], cpo.btnIconName[1]);

                _fui.m_Btn_teach_sc_xiaohao.m_BJ_duihao.visible = false;
                _fui.m_Btn_teach_sc_xiaohao.m_Com_build.visible = true;

                StartCoroutine(delayShow(_fui, window));

                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_teach_sc_xiaohao.sortingOrder = 100;
                break;
        }
    }

    /// <summary>
    /// After 0.7 seconds of scaled time, shows the button with a looping breathing transition and
    /// moves it over build slot 1 by converting that slot's origin to screen space and then into
    /// GRoot coordinates, so it lines up whatever the nesting.
    /// </summary>
    System.Collections.IEnumerator delayShow(UI_HomeUpgrade _fui, FUIWindow_HomeUpgradeVO window)
    {
        yield return new WaitForSeconds(0.7f);
        _fui.m_Btn_teach_sc_xiaohao.visible = true;
        _fui.m_Btn_teach_sc_xiaohao.t_huxi.Play(-1, 0f, null);
        Vector2 screenPos = window.GetTeachType().GetTeachBuild(1).LocalToGlobal(Vector2.zero);
        Vector2 logicScreenPos = GRoot.inst.GlobalToLocal(screenPos);
        _fui.m_Btn_teach_sc_xiaohao.xy = logicScreenPos;
        _fui.m_Btn_teach_sc_xiaohao.m_Btn_buidl.ShowSelect();
        _fui.t_teach_upgrade_sc.Play(() =>
        {
        });
    }

    /// <summary>
    /// Restores slot 1, hides the tutorial button and saves UpgradeSc_Finish, which the result and
    /// home screens then act on.
    /// </summary>
    public void HomeUpgradeFinish(FUIWindow_HomeUpgradeVO window)
    {
        var _fui = (UI_HomeUpgrade)window.GetFuiWindow();
        _fui.m_teach_keep.visible = false;
        _fui.m_Btn_teach_sc_xiaohao.visible = false;
        window.GetTeachType().GetTeachBuild(1).visible = true;

        SetTeachId(TeachId.UpgradeSc_Finish);
        SaveTeachData();
    }

    public void ReStartEggUI(FUIWindow_EggUIVO window)
    {
        var _fui = (UI_EggUI)window.GetFuiWindow();
        _fui.m_teach_keep.visible = false;
        switch (_teachId)
        {
            case TeachId.InTreasureBox: // 教新手 免费开启
                _fui.m_Btn_daojishi.visible = false;
                _fui.m_Btn_lijidakai1.visible = true;
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_com_down_panel.sortingOrder = 100;
                _fui.t_Teach_Instant_Open.Play(() => {
                    _fui.m_com_down_panel.t_Teach_lijidakai_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.TreasureBoxOpenFinish: // 新手 免费按钮
                _fui.m_Btn_daojishi.visible = false;
                _fui.m_Btn_lijidakai1.visible = true;
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_com_down_panel.sortingOrder = 100;
                _fui.m_com_down_panel.t_Teach_lijidakai_shake.Stop();
                _fui.t_Teach_Instant_Open.Play(() => {
                    _fui.m_com_down_panel.t_Teach_normal_free_shake.Play(-1, 1f, null);
                });
                window.SetNormalBoxStatus(false);
                break;
            case TeachId.TreasureBuyOpen:
                _fui.m_com_down_panel.sortingOrder = 0;
                SBox sbox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
                // The buy stage writes freeboxstatus 2 into the in-memory box record, drops the
                // bottom panel back to 0 and raises the instant-open button instead.
                sbox.freeboxstatus = 2;
                _fui.m_Btn_daojishi.visible = false;
                _fui.m_Btn_lijidakai1.visible = true;
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_lijidakai1.sortingOrder = 100;
                _fui.m_com_down_panel.t_Teach_normal_free_shake.Stop();
                _fui.t_Teach_Instant_Open.Play(() => {
                    _fui.t_Teach_buy_Egg_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.TreasureClickFreeFinish: // 新手 免费按钮
                _fui.t_Teach_buy_Egg_shake.Stop();
                _fui.m_Btn_daojishi.visible = true;
                _fui.m_Btn_lijidakai1.visible = false;
                break;
        }
    }

    /// <summary>
    /// Each action hook advances only from its one expected stage, saves and redraws; in any other
    /// stage a call has no effect.
    /// </summary>
    public void EggOpenBox(FUIWindow_EggUIVO window)
    {
        switch (_teachId)
        {
            case TeachId.InTreasureBox: // 教新手 免费开启
                SetTeachId(TeachId.TreasureBoxOpenFinish);
                SaveTeachData();
                ReStartEggUI(window);
                break;
        }
    }

    public void EggOpenFreeBtn(FUIWindow_EggUIVO window)
    {
        switch (_teachId)
        {
            case TeachId.TreasureBoxOpenFinish: // 新手 免费按钮
                SetTeachId(TeachId.TreasureBuyOpen);
                SaveTeachData();
                ReStartEggUI(window);
                break;
        }
    }

    public void EggOpenBuyFreeBtn(FUIWindow_EggUIVO window)
    {
        switch (_teachId)
        {
            case TeachId.TreasureBuyOpen:
                SetTeachId(TeachId.TreasureClickFreeFinish);
                SaveTeachData();

                ReStartEggUI(window);
                break;
        }
    }


    public void ReStartTreasureChestUI(FUIWindow_TreasureChestVO window)
    {
        var _fui = (UI_TreasureChest)window.GetFuiWindow();
        _fui.m_teach_keep.visible = false;
        switch (_teachId)
        {
            case TeachId.InTreasureBox: // 教新手 免费开启
                _fui.t_Teach_Instant_Open.Play(() => {
                    _fui.t_Teach_lijidakai_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.TreasureBoxOpenFinish: // 新手 免费按钮
                _fui.t_Teach_lijidakai_shake.Stop();
                _fui.t_Teach_Instant_Open.Play(() => {
                    _fui.t_Teach_normal_free_shake.Play(-1, 1f, null);
                });
                window.SetNormalBoxStatus(false);
                break;
        }
    }

    public bool IsTeachChestOpenFree()
    {
        return _teachId == TeachId.TreasureBoxOpenFinish;
    }

    public void TreasureChestOpenBox(FUIWindow_TreasureChestVO window)
    {
        switch (_teachId)
        {
            case TeachId.InTreasureBox: // 教新手 免费开启
                SetTeachId(TeachId.TreasureBoxOpenFinish);
                SaveTeachData();
                ReStartTreasureChestUI(window);
                break;
        }
    }

    public void TreasureChestOpenFreeBtn(FUIWindow_TreasureChestVO window)
    {
        switch (_teachId)
        {
            case TeachId.TreasureBoxOpenFinish: // 新手 免费按钮
                // From the chest window the free button goes straight to TreasureClickFreeFinish,
                // skipping TreasureBuyOpen used on the egg window, and nothing is redrawn here.
                SetTeachId(TeachId.TreasureClickFreeFinish);
                SaveTeachData();
                break;
        }
    }

}
