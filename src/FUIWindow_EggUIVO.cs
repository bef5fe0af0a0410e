/*
 * Drives an egg screen with two sources: a bottom box that opens the user's queued eggs one at a
 * time after a countdown, and a machine on top that rolls a random egg by weight, either free when
 * its own countdown ends or for a paid cost. Box state (status codes and Unix-ms stamps) lives in
 * the SBox returned by UserDataManager and is saved with SaveEgg after changes, while coroutines
 * redraw the countdowns and flip a status when time runs out. Starting an opening from one source
 * sets that source's guard so the other source's handlers return early, and currentEgg records
 * which source started it. NotifEggMove reads currentEgg on the completion notification to clear
 * the matching guard and refresh the view. InitOnAwake wires buttons and observers, and ReStart
 * clears the guards and rebuilds both boxes from saved data.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using game;
using UnityEngine;
#endregion
public class FUIWindow_EggUIVO : FUIWindowBase
{
    #region var
    /// <summary>
    /// Id of the egg being opened: the queue head taken by OpenNow(false), or the weighted roll
    /// from AddNormalRandom for the machine, whose shake icon SubFreeEgg draws from it.
    /// </summary>
    public static int CurrEggId;
    /// <summary>
    /// The three small loaders that show queued eggs after the first; slot i-1 holds EggList[i].
    /// </summary>
    private List<GLoader> m_List_xiaobaoxiang;
    /// <summary>
    /// Loaders for the move animation in NotifEggMove; index i takes the icon of the remaining
    /// EggList[i].
    /// </summary>
    private List<GLoader> moveEggList;
    /// <summary>
    /// Set while a machine opening runs; every bottom-box handler returns early while it is true.
    /// Cleared on failure paths, in ReStart, and by NotifEggMove when currentEgg is not 0.
    /// </summary>
    bool EggMachineGuard = false;
    /// <summary>
    /// Set while a bottom-box action runs; OpenFreeBox and Event_FreeBuy return early while it is
    /// true.
    /// </summary>
    bool EggGuard = false;
    /// <summary>
    /// Price on the paid bottom button, recomputed each second by NormalTimer and charged by
    /// Event_NormalBuy.
    /// </summary>
    private int bottomEggConsume;
    /// <summary>
    /// Scratch parts written by TimeFormat.
    /// </summary>
    int hour;
    int minute1;
    int second;
    int millisecond;
    /// <summary>
    /// Spark effect from PlayOpenEffect; it is kept with AutoRelease off, so DestoryEffect or
    /// TryDestoryEffect has to release it.
    /// </summary>
    EffectBase effectBase;
    GoWrapper effectwrapper;
    /// <summary>
    /// One countdown per box: each handle is stopped before a new coroutine starts, and SubBox also
    /// stops the bottom one when it opens the egg.
    /// </summary>
    Coroutine normalTimerCoroutine;
    Coroutine freeCoroutine;
    /// <summary>
    /// Created once in InitOnAwake and cleared by AddNormalRandom on each roll.
    /// </summary>
    List<AwardInfoPO> AwardIdList;
    /// <summary>
    /// Local copy of the user's queued eggs, read at construction and reloaded in ReStart and
    /// OpenNow; index 0 is the next egg to open.
    /// </summary>
    private List<Currency> EggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
    /// <summary>
    /// Which source started the running open: 0 for the bottom box (OpenNow(false)), 1 for the free
    /// machine opening (OpenFreeBox), -1 for none. NotifEggMove reads it and resets it to -1.
    /// Event_FreeBuy leaves it at -1, so its completion takes the machine branch.
    /// </summary>
    private int currentEgg = -1;
    #endregion
    #region set get
    /// <summary>
    /// Generated view, set by SetWindow, which CreateWindow calls right after attaching this
    /// component.
    /// </summary>
    protected game.UI_EggUI _fui;
    #endregion
    /// <summary>
    /// Blocks repeated Back presses until ReStart clears it.
    /// </summary>
    bool isBackInterface = false;
    /// <summary>
    /// The null checks build the slot and award lists only once per instance, while moveEggList is
    /// rebuilt on every call. Registers both notification observers, binds seven buttons to their
    /// handlers and three top-bar currencies, hides the open and gray activate buttons, and shows
    /// both prices from the constants table.
    /// </summary>
    public override void InitOnAwake()
    {
        if (AwardIdList == null)
        {
            AwardIdList = new List<AwardInfoPO>();
        }
        if (m_List_xiaobaoxiang == null)
        {
            m_List_xiaobaoxiang = new List<GLoader>();
            m_List_xiaobaoxiang.Add(_fui.m_com_down_panel.m_Icon1.m_icon);
            m_List_xiaobaoxiang.Add(_fui.m_com_down_panel.m_Icon2.m_icon);
            m_List_xiaobaoxiang.Add(_fui.m_com_down_panel.m_Icon3.m_icon);
        }

        moveEggList = new List<GLoader>() {
            _fui.m_com_down_panel.m_MoveEgg_1,
            _fui.m_com_down_panel.m_MoveEgg_2,
            _fui.m_com_down_panel.m_MoveEgg_3
        };

        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifEggMove, "egg_open_completed");

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Com_top.m_Btn_guanbi, BackInterface);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_jihuo, OpenNormalBox);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_dakaianniu, Event_NormalOpen);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_mianfei, Event_NormalFreeOpen);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_down_panel.m_Btn_shoufei, Event_NormalBuy);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_daojishi, Event_FreeBuy);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_lijidakai1, OpenFreeBox);

        _fui.m_Com_top.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold, false);
        _fui.m_Com_top.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, true);
        _fui.m_Com_top.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond, false);

        _fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
        _fui.m_com_down_panel.m_Btn_jihuoGray.visible = false;

        ShowNormalXH(Global.GetConstants().normalboxXH);
        ShowFreeXH(Global.GetConstants().diamondboxXH);
    }

    public override void ReAwake()
    {
    }

    /// <summary>
    /// Clears both guards and the Back block, reloads the queue, and redraws currencies and both
    /// boxes before the teaching hook. With an empty queue it stops there; otherwise, if a rewarded
    /// ad is ready, the callback replaces the paid, open and activate buttons with the free one.
    /// </summary>
    public override void ReStart()
    {
        EggMachineGuard = false;
        EggGuard = false;
        isBackInterface = false;
        EggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
        NotifUpdateCurrent();
        InitNormalBox();
        InitFreeBox();

        SingletonManagerBase<TeachManager>.GetInstance().ReStartEggUI(this);

        if (EggList.Count == 0)
        {
            return;
        }

        SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, (bool result) =>
        {
            if (result)
            {
                _fui.m_com_down_panel.m_Btn_shoufei.visible = false;
                _fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
                _fui.m_com_down_panel.m_Btn_jihuo.visible = false;
                _fui.m_com_down_panel.m_Btn_mianfei.visible = true;
            }
        });

        Debug.Log("宝箱个数:" + EggList.Count);
    }

    private void NotifUpdateCurrent(Notification notif = null)
    {
        _fui.m_Com_top.m_BJ_daojushuru.UpdateUserCurrency();
        _fui.m_Com_top.m_BJ_daojushuru1.UpdateUserCurrency();
        _fui.m_Com_top.m_BJ_xinhuobi.UpdateUserCurrency();
    }

    /// <summary>
    /// Ignores the callback and opens the mall interface.
    /// </summary>
    private void PopPayUI(FUIEventCallBack callBack)
    {
        FUIManager.Instance.ShowInterface(FUIInterfaceId.PayTheMall);
    }

    #region 底
    /// <summary>
    /// Counts down whole seconds, one per WaitForSeconds(1), redrawing the label and the paid price
    /// each tick. The price rises by one per six started minutes left: 3600 s gives 3600/60=60,
    /// 60/6=10, plus 1 is 11; 359 s gives 5/6=0, plus 1 is 1. At zero it switches the panel to the
    /// open button, sets normalboxstatus 2 and saves.
    /// </summary>
    public IEnumerator NormalTimer(float time)
    {
        while (time > 0)
        {
            _fui.m_com_down_panel.m_Text_normalTime.text = "倒计时: " + TimeFormat(time);
            bottomEggConsume = (int)time / 60 / 6 + 1;
            _fui.m_com_down_panel.m_Btn_shoufei.m_Btn_HS.m_Com.m_title.text = bottomEggConsume.ToString();
            yield return new WaitForSeconds(1);
            time--;
        }
        Debug.Log("NormalTimer倒计时结束");
        SetNormalBoxStatus(true);
        _fui.m_com_down_panel.m_Btn_jihuo.visible = false;
        _fui.m_com_down_panel.m_Btn_dakaianniu.visible = true;
        _fui.m_com_down_panel.m_Btn_dakaianniu.t_tishi.Play();
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        box.normalboxstatus = 2;
        SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
    }
    /// <summary>
    /// Same one-second loop for the machine; at zero it shows the open button, sets freeboxstatus
    /// 2, which OpenFreeBox requires, and saves.
    /// </summary>
    public IEnumerator FreeTimer(float time)
    {
        while (time > 0)
        {
            _fui.m_Text_freeTime.text = "免费倒计时: " + TimeFormat(time);
            yield return new WaitForSeconds(1);
            time--;
        }
        SetFreeBoxStatus(true);
        Debug.Log("FreeTimer倒计时结束");
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        box.freeboxstatus = 2;
        SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
    }

    /// <summary>
    /// Splits whole seconds into hours, minutes and seconds: 3725.5 gives 1, 2 and 5 and returns
    /// "01:02:05". Hours are not capped, so 90000 s prints "25:00:00".
    /// </summary>
    public string TimeFormat(float timeSpend)
    {
        hour = ((int)timeSpend) / 3600;
        minute1 = ((int)timeSpend - hour * 3600) / 60;
        second = (int)timeSpend - (hour * 3600) - (minute1 * 60);
        millisecond = (int)((timeSpend - (int)timeSpend) * 1000);
        return String.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute1, second);
    }

    /// <summary>
    /// Releases the spark effect and detaches the wrapper's target; the effect part is skipped once
    /// effectBase has been nulled.
    /// </summary>
    private void TryDestoryEffect()
    {
        if (effectBase != null)
        {
            effectBase.DestoryThis();
            effectBase = null;
        }

        if (effectwrapper != null)
        {
            effectwrapper.wrapTarget = null;
        }
    }

    /// <summary>
    /// Resets the bottom panel, then with any eggs shows EggList[0] as the big icon and each later
    /// egg in small slot i-1 using its button icon.
    /// </summary>
    private void SetupCapsuleToys()
    {
        DefaultHidden();
        if (EggList.Count == 0)
        {
            return;
        }
        //附初值

        _fui.m_com_down_panel.m_zanwuniudan.visible = false;
        _fui.m_com_down_panel.m_com_gezhongdan.visible = true;

        CurrencyInfoPO TargetCurrencyItem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[0]);
        _fui.m_com_down_panel.m_com_gezhongdan.icon = UIPackage.GetItemURL(TargetCurrencyItem.bigIconName[0], TargetCurrencyItem.bigIconName[1]);

        for (int i = 1; i < EggList.Count; i++)
        {
            m_List_xiaobaoxiang[i - 1].visible = true;
            CurrencyInfoPO TargetCurrencyItemTem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
            m_List_xiaobaoxiang[i - 1].icon = UIPackage.GetItemURL(TargetCurrencyItemTem.btnIconName[0], TargetCurrencyItemTem.btnIconName[1]);
        }
    }

    /// <summary>
    /// Puts the bottom panel in its empty state: no effect, small slots hidden, the no-egg
    /// placeholder shown, activate grayed and untouchable, and the paid, free and timer parts
    /// hidden.
    /// </summary>
    private void DefaultHidden()
    {
        TryDestoryEffect();
        for (int i = 0; i < m_List_xiaobaoxiang.Count; i++)
        {
            m_List_xiaobaoxiang[i].visible = false;
        }
        _fui.m_com_down_panel.m_zanwuniudan.visible = true;
        _fui.m_com_down_panel.m_com_gezhongdan.visible = false;
        _fui.m_com_down_panel.m_Btn_shoufei.visible = false;
        _fui.m_com_down_panel.m_Btn_jihuo.touchable = false;
        _fui.m_com_down_panel.m_Btn_jihuo.grayed = true;
        _fui.m_com_down_panel.m_Btn_mianfei.visible = false;
        _fui.m_com_down_panel.m_shijian_normal.visible = false;
    }

    /// <summary>
    /// Redraws the bottom box from EggList and the saved SBox. Icons are filled only for one to
    /// four eggs: with three, EggList[0] goes to the big icon and eggs 1 and 2 to small slots 0 and
    /// 1. Status 1 means the next egg can be started; otherwise the stamp decides between a running
    /// countdown and the ready-to-open button.
    /// </summary>
    private void InitNormalBox()
    {
        Debug.Log("do InitNormalBox");
        DestoryEffect();
        for (int i = 0; i < m_List_xiaobaoxiang.Count; i++)
        {
            m_List_xiaobaoxiang[i].visible = false;
        }
        _fui.m_com_down_panel.m_zanwuniudan.visible = EggList.Count > 0 ? false : true;
        // Empty queue: show the placeholder, gray the activate button, stop its hint, and return
        // before the box status is read, so no countdown starts.
        if (EggList.Count <= 0)
        {
            _fui.m_com_down_panel.m_com_gezhongdan.visible = false;
            _fui.m_com_down_panel.m_Btn_shoufei.visible = false;
            _fui.m_com_down_panel.m_Btn_jihuo.touchable = false;
            _fui.m_com_down_panel.m_Btn_jihuo.grayed = true;
            _fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
            _fui.m_com_down_panel.m_Btn_mianfei.visible = false;
            _fui.m_com_down_panel.m_shijian_normal.visible = false;
            return;
        }
        if (EggList.Count > 0 && EggList.Count < 5)
        {
            for (int i = 0; i < EggList.Count; i++)
            {
                if (i == 0)
                {
                    _fui.m_com_down_panel.m_com_gezhongdan.visible = true;
                    CurrencyInfoPO TargetCurrencyItem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
                    _fui.m_com_down_panel.m_com_gezhongdan.icon = UIPackage.GetItemURL(TargetCurrencyItem.bigIconName[0], TargetCurrencyItem.bigIconName[1]);
                }
                else
                {
                    m_List_xiaobaoxiang[i - 1].visible = true;
                    CurrencyInfoPO TargetCurrencyItemTem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
                    m_List_xiaobaoxiang[i - 1].icon = UIPackage.GetItemURL(TargetCurrencyItemTem.btnIconName[0], TargetCurrencyItemTem.btnIconName[1]);
                }
            }
        }

        //显示宝箱NEW
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (box == null)
        {
            Debug.Log("box is null");
            return;
        }
        Debug.Log("普通宝箱状态： " + box.normalboxstatus);
        if (box.normalboxstatus == 1)
        {
            SetNormalBoxStatus(true);
        }
        else
        {
            // Stamp and clock are both Unix milliseconds, so a positive difference is the time
            // left; SetNormalTime turns it into seconds.
            long timeSpend = box.normalboxStamp - BXDateUtil.CurrentUnixMs();
            Debug.Log("时间间隔：" + timeSpend);
            if (timeSpend > 0)
            {
                SetNormalTime(timeSpend);
            }
            else
            {
                // 开始提示玩家打开
                _fui.m_com_down_panel.m_shijian_normal.visible = false;
                _fui.m_com_down_panel.m_Btn_jihuo.visible = false;
                _fui.m_com_down_panel.m_Btn_dakaianniu.visible = true;
                _fui.m_com_down_panel.m_Btn_dakaianniu.t_tishi.Play();
                _fui.m_com_down_panel.m_Btn_shoufei.visible = false;
                _fui.m_com_down_panel.m_Btn_mianfei.visible = false;
            }
        }
    }

    /// <summary>
    /// Spawns the spark effect with AutoRelease off and wraps its object; it stays until
    /// DestoryEffect, which InitNormalBox and OpenNormalBox call first.
    /// </summary>
    public void PlayOpenEffect()
    {
        effectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.ui_spark);
        effectBase.AutoRelease = false;
        effectBase.ReStart(true);
        effectwrapper = new GoWrapper(effectBase.gameObject);
    }
    private void DestoryEffect()
    {
        if (effectBase != null)
        {
            effectBase.DestoryThis();
            effectBase = null;
        }

        if (effectwrapper != null)
        {
            effectwrapper.wrapTarget = null;
        }
    }

    /// <summary>
    /// Reads a consume row: value1 picks the currency whose button icon is shown, and value2 is the
    /// price text. NormalTimer later overwrites this price with bottomEggConsume.
    /// </summary>
    private void ShowNormalXH(int consumeId)
    {
        ConsumeInfoPO ConsumptionItem = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);
        int type = ConsumptionItem.value1;
        CurrencyInfoPO TargetCurrencyItem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(type);
        _fui.m_com_down_panel.m_Btn_shoufei.m_Btn_HS.m_Com.m_icon.icon = UIPackage.GetItemURL(TargetCurrencyItem.btnIconName[0], TargetCurrencyItem.btnIconName[1]);
        _fui.m_com_down_panel.m_Btn_shoufei.m_Btn_HS.m_Com.m_title.text = ConsumptionItem.value2.ToString();
    }


    /// <summary>
    /// true shows the activate button, touchable and hinting when the queue has eggs, and hides the
    /// timer and paid button; false does the reverse. The open and free buttons are hidden either
    /// way, except that during the free-open teaching step a shown paid button is swapped for the
    /// free one.
    /// </summary>
    public void SetNormalBoxStatus(bool flag)
    {
        _fui.m_com_down_panel.m_shijian_normal.visible = !flag;
        _fui.m_com_down_panel.m_Btn_jihuo.visible = flag;
        if (flag)
        {
            if(EggList.Count > 0)
                _fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Play();
            else
                _fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
        }
        else
        {
            _fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
        }

        _fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
        _fui.m_com_down_panel.m_Btn_jihuo.touchable = flag;
        _fui.m_com_down_panel.m_Btn_jihuo.grayed = !flag;
        _fui.m_com_down_panel.m_Btn_shoufei.visible = !flag;
        _fui.m_com_down_panel.m_Btn_mianfei.visible = false;


        if (SingletonManagerBase<TeachManager>.GetInstance().IsTeachChestOpenFree())
        {
            if (_fui.m_com_down_panel.m_Btn_shoufei.visible == true)
            {
                _fui.m_com_down_panel.m_Btn_shoufei.visible = false;
                _fui.m_com_down_panel.m_Btn_mianfei.visible = true;
            }
        }
    }
    /// <summary>
    /// Ignored while the machine runs. Status 1 starts the countdown through ResetBoxStatus and
    /// clears EggGuard at once. Otherwise, with time left it only redraws the countdown; with time
    /// up it opens the egg through SubBox and leaves EggGuard set until NotifEggMove clears it.
    /// </summary>
    private void OpenNormalBox(FUIEventCallBack callBack)
    {
        if (EggMachineGuard)
        {
            return;
        }
        EggGuard = true;
        DestoryEffect();
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (box == null)
        {
            EggGuard = false;
            Debug.Log("box is null");
            return;
        }
        Debug.Log("普通宝箱状态： " + box.normalboxstatus);
        if (box.normalboxstatus == 1)
        {
            ResetBoxStatus();
            _fui.m_com_down_panel.m_Btn_jihuo.t_tishi.Stop();
            SingletonManagerBase<TeachManager>.GetInstance().EggOpenBox(this);
            Activity_egg_normal();
            EggGuard = false;
        }
        else
        {
            long timeSpend = box.normalboxStamp - BXDateUtil.CurrentUnixMs();
            Debug.Log("时间间隔：" + timeSpend);
            if (timeSpend > 0)
            {
                EggGuard = false;
                SetNormalTime(timeSpend);
            }
            else
            {
                SubBox();
            }
        }
    }

    /// <summary>
    /// Takes milliseconds: 90000 ms starts NormalTimer at 90 s. The old coroutine is stopped first,
    /// so two loops never write the same label and status.
    /// </summary>
    private void SetNormalTime(long ts)
    {
        SetNormalBoxStatus(false);
        if (normalTimerCoroutine != null)
        {
            StopCoroutine(normalTimerCoroutine);
        }
        normalTimerCoroutine = StartCoroutine(NormalTimer(ts / 1000f));
        PlayOpenEffect();
    }

    /// <summary>
    /// Charges bottomEggConsume of the currency in value1 of the normalboxXH row, not the row's
    /// value2, so the price falls as the countdown runs. On success the egg opens now through
    /// SubBox and EggGuard stays set; on failure the guard is cleared and the currency popup opens.
    /// </summary>
    private void Event_NormalBuy(FUIEventCallBack callBack)
    {
        if (EggMachineGuard)
        {
            return;
        }
        EggGuard = true;
        ConsumeInfoPO consume = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(Global.GetConstants().normalboxXH);

        bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume((Currency)consume.value1, bottomEggConsume, true, true);
        Debug.Log("result:" + result);
        if (result)
        {
            SubBox();
            Buy_open_normal();
            Global.StatisticsOpenEggCoin();
            Global.StatisticsOpenEggTotal();
            Global.StatisticsOpenEggMo();
        }
        else
        {
            EggGuard = false;
            FUIWindow_juesekubaoVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
            window.targetCurrencyType = 3;
            Debug.Log("余额不足~");
        }
    }

    /// <summary>
    /// Handler of the open button shown after the countdown has ended; it opens the head egg with
    /// no charge.
    /// </summary>
    private void Event_NormalOpen(FUIEventCallBack callBack)
    {
        if (EggMachineGuard)
        {
            return;
        }
        EggGuard = true;
        _fui.m_com_down_panel.m_Btn_dakaianniu.t_tishi.Stop();
        SubBox();
        Free_open_normal();
        Global.StatisticsOpenEggFreeTotal();
        Global.StatisticsOpenEggTotal();
    }

    /// <summary>
    /// During teaching the egg opens at once; otherwise it waits for a rewarded ad. The statistics
    /// calls at the end run before the ad result arrives, whatever that result is.
    /// </summary>
    private void Event_NormalFreeOpen(FUIEventCallBack callBack)
    {
        if (EggMachineGuard)
        {
            return;
        }
        EggGuard = true;
        if (TeachManager.IsTeach())
        {
            SubBox();
            _fui.m_com_down_panel.m_Btn_mianfei.visible = false;
            SingletonManagerBase<TeachManager>.GetInstance().EggOpenFreeBtn(this);
        }
        else
        {
            // The ad callback may fire after this method returns. Only type 1 opens the egg; any
            // other result clears EggGuard, so the machine can be used again.
            SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.free_open_egg, (int type, string desc) =>
            {
                if (type == 1)
                {
                    SubBox();
                    _fui.m_com_down_panel.m_Btn_mianfei.visible = false;
                    OnEggMoveCompleted();
                }
                else
                {
                    EggGuard = false;
                }

            }
            );
        }
        Global.StatisticsOpenEggFreeTotal();
        Global.StatisticsOpenEggTotal();
    }

    /// <summary>
    /// Charges the buyJGId row; on success it saves and restarts the bottom countdown through
    /// ResetBoxStatus.
    /// </summary>
    private void Event_BuyJingui(FUIEventCallBack callBack)
    {
        bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().buyJGId, true, true);
        Debug.Log("result:" + result);
        if (result)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
            ResetBoxStatus();
        }
        else
        {
            Global.TextPopupBox("超能卡不足！");
            Debug.Log("余额不足~");
        }
    }

    /// <summary>
    /// Starts the bottom countdown: the stamp becomes now plus normalboxCD minutes at 60000 ms
    /// each, and the status becomes 2. It then saves and redraws, and InitNormalBox finds time left
    /// and runs the timer. A CD of 5 puts the stamp 300000 ms ahead.
    /// </summary>
    private void ResetBoxStatus()
    {
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (box == null)
        {
            Debug.Log("box is null");
            return;
        }
        SetNormalBoxStatus(false);
        box.normalboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().normalboxCD * 60000L;
        box.normalboxstatus = 2;
        SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
        InitNormalBox();
    }

    /// <summary>
    /// Opens the queue head for every bottom-box path, and returns without opening when there is no
    /// saved box.
    /// </summary>
    private void SubBox()
    {
        Debug.Log("before:" + EggList.Count);
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (box == null)
        {
            Debug.Log("box is null");
            return;
        }
        // Status 1 after an opening lets the next queued egg be started without waiting. The stamp
        // set with freeboxCD is replaced by ResetBoxStatus when that egg is started. The opened
        // egg's countdown stops here, or its end would mark the next egg ready to open.
        if (normalTimerCoroutine != null)
        {
            StopCoroutine(normalTimerCoroutine);
        }
        box.normalboxstatus = 1;
        box.normalboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().freeboxCD * 60000L;
        SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
        OpenNow(false);

        Debug.Log("after:" + EggList.Count);
    }

    /// <summary>
    /// Runs on each "egg_open_completed" notification. For a bottom-box open it clears EggGuard and
    /// plays the move animation that fits the eggs left (none, one, two or three), each ending in
    /// OnEggMoveCompleted; four or more plays nothing. Any other value clears EggMachineGuard and
    /// redraws the machine.
    /// </summary>
    private void NotifEggMove(Notification notif)
    {
        if (currentEgg == 0)
        {
            EggGuard = false;
            int count = EggList.Count;
            // 开始移动
            for (int i = 0; i < m_List_xiaobaoxiang.Count; i++)
            {
                // 先把右上角透明
                m_List_xiaobaoxiang[i].visible = false;
            }
            for (int i = 0; i < EggList.Count; i++)
            {
                CurrencyInfoPO TargetCurrencyItemTem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)EggList[i]);
                moveEggList[i].icon = UIPackage.GetItemURL(TargetCurrencyItemTem.btnIconName[0], TargetCurrencyItemTem.btnIconName[1]);
            }
            switch (count)
            {
                case 0:
                    OnEggMoveCompleted();
                    break;
                case 1:
                    _fui.m_com_down_panel.t_OneEggMove.Play(() =>
                    {
                        OnEggMoveCompleted();
                    });
                    break;
                case 2:
                    _fui.m_com_down_panel.t_TwoEggMove.Play(() =>
                    {
                        OnEggMoveCompleted();
                    });
                    break;
                case 3:
                    _fui.m_com_down_panel.t_ThreeEggMove.Play(() =>
                    {
                        OnEggMoveCompleted();
                    });
                    break;
                default:
                    break;
            }
        }
        else
        {
            EggMachineGuard = false;
            InitFreeBox();
            SingletonManagerBase<TeachManager>.GetInstance().ReStartEggUI(this);
        }
        currentEgg = -1;
    }

    /// <summary>
    /// Redraws the currencies and both boxes once the eggs have moved; the open button is hidden
    /// again after InitNormalBox.
    /// </summary>
    private void OnEggMoveCompleted()
    {
        SetNormalBoxStatus(true);
        NotifUpdateCurrent();
        InitNormalBox();
        InitFreeBox();
        _fui.m_com_down_panel.m_Btn_dakaianniu.visible = false;
        SingletonManagerBase<TeachManager>.GetInstance().ReStartEggUI(this);
    }

    /// <summary>
    /// false removes the queue head through UserDataManager, records it as CurrEggId and sets
    /// currentEgg to 0; true leaves the queue alone and keeps the CurrEggId set by AddNormalRandom.
    /// Both reload EggList afterwards and show the open popup, starting its coroutine.
    /// </summary>
    private void OpenNow(bool isFree)
    {
        if (!isFree)
        {
            currentEgg = 0;
            _fui.m_com_down_panel.m_com_gezhongdan.visible = false;
            _fui.m_com_down_panel.m_zanwuniudan.visible = true;
            _fui.m_com_down_panel.m_shijian_normal.visible = false;
            CurrEggId = (int)EggList[0];
            SingletonManagerBase<UserDataManager>.GetInstance().RemoveFirstBoxCurrency();
        }
        EggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();


        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.EggUI_Open);
        FUIWindow_EggUI_OpenVO EOviewobj = SingletonManagerBase<FUIPopupManager>.GetInstance().GetWindowById<FUIWindow_EggUI_OpenVO>(FUIWindowId.EggUI_Open);
        EOviewobj.PlayCoroutine();
    }
    #endregion


    #region 免费宝箱

    /// <summary>
    /// Same as ShowNormalXH for the machine's paid button, read from the diamondboxXH row that
    /// Event_FreeBuy charges.
    /// </summary>
    private void ShowFreeXH(int consumeId)
    {
        ConsumeInfoPO ConsumptionItem = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);
        int type = ConsumptionItem.value1;
        CurrencyInfoPO TargetCurrencyItem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(type);
        _fui.m_Btn_daojishi.m_Com.m_icon.icon = UIPackage.GetItemURL(TargetCurrencyItem.btnIconName[0], TargetCurrencyItem.btnIconName[1]);
        _fui.m_Btn_daojishi.m_Com.m_title.text = ConsumptionItem.value2.ToString();
    }

    /// <summary>
    /// A future freeboxStamp restarts FreeTimer with the time left; a past one shows the open
    /// button and sets freeboxstatus 2.
    /// </summary>
    private void InitFreeBox()
    {
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (box == null)
        {
            Debug.Log("box is null");
            return;
        }
        long timeSpend = box.freeboxStamp - BXDateUtil.CurrentUnixMs();
        Debug.Log("时间间隔：" + timeSpend);
        if (timeSpend > 0)
        {
            if (freeCoroutine != null)
            {
                StopCoroutine(freeCoroutine);
            }
            freeCoroutine = StartCoroutine(FreeTimer(timeSpend / 1000f));
            SetFreeBoxStatus(false);
        }
        else
        {
            SetFreeBoxStatus(true);
            box.freeboxstatus = 2;
        }
    }

    /// <summary>
    /// true shows the open button with its hint; false shows the timer and the paid button.
    /// </summary>
    private void SetFreeBoxStatus(bool flag)
    {
        _fui.m_shijian_free.visible = !flag;
        _fui.m_Btn_lijidakai1.visible = flag;
        if (flag)
        {
            _fui.m_Btn_lijidakai1.t_tishi.Play();
        }
        _fui.m_Btn_daojishi.visible = !flag;
    }

    /// <summary>
    /// Ignored while a bottom-box action runs. Only status 2 starts an opening: currentEgg 1 routes
    /// the completion notification, the animation starts, and the next free time is set to now plus
    /// freeboxCD minutes and saved. The teaching hook and the statistics run on both branches.
    /// </summary>
    private void OpenFreeBox(FUIEventCallBack callBack)
    {

        if (EggGuard)
        {
            return;
        }
        EggMachineGuard = true;
        SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (box == null)
        {
            EggMachineGuard = false;
            Debug.Log("box is null");
            return;
        }
        if (box.freeboxstatus == 2)
        {
            currentEgg = 1;
            SubFreeEgg();
            // 设置基础CD
            box.freeboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().freeboxCD * 60000L;
            SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
            _fui.m_Btn_lijidakai1.t_tishi.Stop();
        }
        else
        {
            EggMachineGuard = false;
        }

        SingletonManagerBase<TeachManager>.GetInstance().EggOpenBuyFreeBtn(this);
        Global.StatisticsOpenEggFree();
        Global.StatisticsOpenEggTotal();
        Global.StatisticsOpenEggFreeTotal();
    }

    /// <summary>
    /// Rolls CurrEggId, then chains transitions: drop, spawn the egg effect, open, shake. The mask
    /// shows during the chain. At the end status 1 is set, InitFreeBox reads the stamp again, and
    /// OpenNow(true) shows the popup.
    /// </summary>
    void SubFreeEgg()
    {
        AddNormalRandom();
        CurrencyInfoPO TargetCurrencyItem = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(CurrEggId);
        _fui.m_Com_niudanji.m_shake_egg.icon = UIPackage.GetItemURL(TargetCurrencyItem.btnIconName[0], TargetCurrencyItem.btnIconName[1]);
        _fui.m_mask.visible = true;
        _fui.m_Com_niudanji.t_dakai1.Play(() =>
        {
            // A local effect and wrapper, not the effectBase field, so DestoryEffect does not
            // release this one.
            EffectBase effectbase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_eag1);
            effectbase.ReStart(true);
            GoWrapper effectwrapper = new GoWrapper(effectbase.gameObject);
            _fui.m_Com_niudanji.m_effect.SetNativeObject(effectwrapper);


            _fui.m_Com_niudanji.t_open.Play(() =>
            {
                _fui.m_Com_niudanji.t_shake.Play(() =>
                {
                    _fui.m_mask.visible = false;
                    //设置解锁状态
                    SBox box = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
                    if (box == null)
                    {
                        Debug.Log("box is null");
                        return;
                    }
                    box.freeboxstatus = 1;
                    Debug.Log("过期时间：" + DateTime.Now.AddMinutes(Global.GetConstants().freeboxCD));
                    SetFreeBoxStatus(false);
                    InitFreeBox();
                    OpenNow(true);
                });
            });
        });
    }

    /// <summary>
    /// Ignored while a bottom-box action runs. On failure the popup is pointed at the currency in
    /// the row's value1 and the guard is cleared.
    /// </summary>
    private void Event_FreeBuy(FUIEventCallBack callBack)
    {
        if (EggGuard)
        {
            return;
        }
        EggMachineGuard = true;
        // The paid machine opening charges the diamondboxXH row that ShowFreeXH shows on the button,
        // and it does not reset the free CD stamp.
        bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().diamondboxXH, true, true);
        Debug.Log("result:" + result);
        if (result)
        {
            SubFreeEgg();
            Buy_open_machine();

            Global.StatisticsOpenEggTotal();
            Global.StatisticsOpenEggMo();
        }
        else
        {
            FUIWindow_juesekubaoVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
            window.targetCurrencyType = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(Global.GetConstants().diamondboxXH).value1;
            Debug.Log("余额不足~");
            EggMachineGuard = false;
        }
    }


    #endregion

    //根据权重随机
    void AddNormalRandom()
    {
        // Rolls one id from the constants' EggList, using EggListProb as weights; the two lists
        // are paired by index.
        var lst1 = Global.GetConstants().EggList;
        var lst2 = Global.GetConstants().EggListProb;
        AwardIdList.Clear();
        CurrEggId = RandomItem(lst1, lst2);
    }

    int RandomItem(List<int> list, List<float> listp)
    {
        return list[Inder(listp)];
    }
    /// <summary>
    /// Weighted index: it draws a point in [0, total] and subtracts each weight until the point
    /// falls inside one. Weights 1 and 3 give a total of 4; point 2.5 is not under 1, becomes 1.5,
    /// which is under 3, so index 1 is returned. Unity's float Random.Range can return total
    /// itself, so the point can pass every weight; the last index is returned then.
    /// </summary>
    int Inder(List<float> ProbabilityValue)
    {
        float total = 0f;
        for (int i = 0; i < ProbabilityValue.Count; i++)
        {
            total += ProbabilityValue[i];
        }
        float randomPoint = UnityEngine.Random.Range(0, total);
        for (int i = 0; i < ProbabilityValue.Count; i++)
        {
            //若随机落点在基础概率内，直接返回该列索引值
            if (randomPoint < ProbabilityValue[i])
            {
                return i;
            }
            else
            {
                //计算出随机落点的偏移量
                randomPoint -= ProbabilityValue[i];
            }
        }
        return ProbabilityValue.Count - 1;
    }

    #region 通用方法

    /// <summary>
    /// Closes this window through the popup manager.
    /// </summary>
    private void Exit(FUIEventCallBack callBack)
    {
        Debug.Log("close this");
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
    }

    /// <summary>
    /// The flag lets only the first press count until ReStart; PressBLogic may still do nothing
    /// while the mask shows.
    /// </summary>
    private void BackInterface(FUIEventCallBack callBack)
    {
        if (isBackInterface)
        {
            return;
        }
        isBackInterface = true;
        PressBLogic();
    }

    /// <summary>
    /// While the mask shows, from the machine's drop until its shake ends, neither Back nor Return
    /// does anything, as the mask takes a touch.
    /// </summary>
    protected override void PressBLogic()
    {
        if (!_fui.m_mask.visible) base.PressBLogic();
    }

    /// <summary>
    /// Forced events are refused while the mask shows, whatever the base decides.
    /// </summary>
    protected override bool IsForceEvent(string containerName, string btnName)
    {
        return !_fui.m_mask.visible && base.IsForceEvent(containerName, btnName);
    }

    private void Refuse(FUIEventCallBack callBack)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
    }

    #endregion

    /// <summary>
    /// Each of these four methods sends one named event to BXStatisticsManage.
    /// </summary>
    private void Activity_egg_normal()
    {
        BXStatisticsManage.Instance.Event("Activity_egg_normal");
    }

    private void Free_open_normal()
    {
        BXStatisticsManage.Instance.Event("Free_open_normal");
    }

    private void Buy_open_normal()
    {
        BXStatisticsManage.Instance.Event("Buy_open_normal");
    }

    private void Buy_open_machine()
    {
        BXStatisticsManage.Instance.Event("Buy_open_machine");
    }



    #region 模板代码
    /// <summary>
    /// Loads the UI package, creates the view under GRoot, attaches this class as a component on
    /// its GameObject and binds the view with SetWindow.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        game.UI_EggUI GuiWindowEggUI = game.UI_EggUI.CreateInstance();
        GRoot.inst.AddChild(GuiWindowEggUI);
        FUIWindow_EggUIVO GuiWindowEggUIVO = GuiWindowEggUI.displayObject.gameObject.AddComponent<FUIWindow_EggUIVO>();
        GuiWindowEggUIVO.SetWindow(GuiWindowEggUI);
        return GuiWindowEggUIVO;
    }

    /// <summary>
    /// Casts to the generated type; any other window type throws InvalidCastException.
    /// </summary>
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (game.UI_EggUI)window;
    }
    #endregion
}
