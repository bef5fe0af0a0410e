/*
 * Runs the chest screen with three ways to open a chest. The normal chest consumes one TreasureBox
 * and then cools down, the free chest has its own cooldown, and a third open spends the
 * diamondboxXH consume entry. Cooldowns live in the user's SBox as unix-millisecond expiry stamps
 * plus status codes. ReStart reads them through InitNormalBox and InitFreeBox, which either show
 * an open button or start a once-per-second countdown coroutine that sets the status to 2 and
 * saves when it runs out. All three opening paths end in OpenNow, which switches to the opening
 * interface and hands it AwardIdList, while the top currency bars refresh on the
 * ui_refresh_currency notification and on each ReStart.
 */
using com.veltatia.framework.manager;
using FairyGUI;
using game;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_TreasureChestVO : FUIWindowBase
{
    /// <summary>
    /// Handed as is to the opening window by OpenNow; created empty on awake.
    /// </summary>
    private List<AwardInfoPO> AwardIdList;

    /// <summary>
    /// hour, minute1, second and millisecond are scratch values overwritten by each TimeFormat
    /// call.
    /// </summary>
    private int hour;

    private int minute1;

    private int second;

    private int millisecond;

    /// <summary>
    /// Spark effect shown in m_G_BoxOpen while the normal chest cools down; DestoryEffect destroys
    /// it before another is spawned.
    /// </summary>
    private EffectBase effectBase;

    private GoWrapper effectwrapper;

    protected UI_TreasureChest _fui;

    public override void InitOnAwake()
    {
        if (this.AwardIdList == null)
        {
            this.AwardIdList = new List<AwardInfoPO>();
        }
        // Any currency change posted under this name redraws all three top bars.
        NotificationCenter.DefaultCenter().AddObserver(this, new NotificationCenter.NotificationHandler(this.NotifUpdateCurrent), "ui_refresh_currency");
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_ding.m_Btn_guanbi, new CustomEventDelegate(this.BackInterface));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_ding.m_BJ_daojushuru, new CustomEventDelegate(this.Refuse));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_ding.m_BJ_daojushuru1, new CustomEventDelegate(this.Exit));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_liidakai, new CustomEventDelegate(OpenNormalBox));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_liidakai1, new CustomEventDelegate(OpenFreeBox));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_xiaohaodakai, new CustomEventDelegate(this.OpenItemBox));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_normal_buy, new CustomEventDelegate(this.Event_NormalBuy));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_BuyJingui, new CustomEventDelegate(this.Event_BuyJingui));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_ding.m_BJ_daojushuru1.m_Btn_goumai, new CustomEventDelegate(this.PopPayUI));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_normal_free, new CustomEventDelegate(this.Event_NormalFreeOpen));
        // Binds the three top bars to gold, firecracker and diamond; the firecracker bar's buy
        // button is wired to PopPayUI above.
        this._fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold, false);
        this._fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, true);
        this._fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond, false);
    }

    public override void ReAwake()
    {
    }

    public override void ReStart()
    {
        SingletonManagerBase<TeachManager>.GetInstance().ReStartTreasureChestUI(this);
        // Null is passed because the handler never reads its argument.
        this.NotifUpdateCurrent(null);
        this.InitNormalBox();
        this.InitFreeBox();
        this.InitDiamond();
        long boxcount = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(Currency.TreasureBox);
        Debug.Log("宝箱个数:" + boxcount);
    }

    private void NotifUpdateCurrent(Notification notif)
    {
        this._fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency();
        this._fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency();
        this._fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency();
    }

    private void PopPayUI(FUIEventCallBack callBack)
    {
        FUIManager.Instance.ShowInterface(FUIInterfaceId.PayTheMall);
    }

    /// <summary>
    /// Counts down whole seconds from time and redraws the label each second. For example, 125.4
    /// shows 00:02:05, then 00:02:04, and so on until time drops to zero or below. At the end the
    /// open button shows and normalboxstatus becomes 2 and is saved. If the coroutine stops early,
    /// InitNormalBox recomputes the state from the stamp next time.
    /// </summary>
    public IEnumerator NormalTimer(float time)
    {
        while (time > 0f)
        {
            this._fui.m_Text_normalTime.text = this.TimeFormat(time);
            yield return new WaitForSeconds(1f);
            time--;
        }
        Debug.Log("NormalTimer倒计时结束");
        this.SetNormalBoxStatus(true);
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        myBox.normalboxstatus = 2;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveBox();
    }

    /// <summary>
    /// Same countdown as NormalTimer for the free chest; on expiry it shows the free open button
    /// and saves freeboxstatus as 2.
    /// </summary>
    public IEnumerator FreeTimer(float time)
    {
        while (time > 0f)
        {
            this._fui.m_Text_freeTime.text = this.TimeFormat(time);
            yield return new WaitForSeconds(1f);
            time--;
        }
        this.SetFreeBoxStatus(true);
        Debug.Log("FreeTimer倒计时结束");
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        myBox.freeboxstatus = 2;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveBox();
    }

    /// <summary>
    /// Splits the truncated seconds into fields, e.g. 3725.8 gives 1 hour, 2 minutes and 5 seconds,
    /// shown as 01:02:05; the fraction feeds only millisecond. Hours aren't capped, so 100 hours
    /// prints as 100.
    /// </summary>
    public string TimeFormat(float timeSpend)
    {
        this.hour = (int)timeSpend / 3600;
        this.minute1 = ((int)timeSpend - this.hour * 3600) / 60;
        this.second = (int)timeSpend - this.hour * 3600 - this.minute1 * 60;
        this.millisecond = (int)((timeSpend - (float)((int)timeSpend)) * 1000f);
        return $"{this.hour:D2}:{this.minute1:D2}:{this.second:D2}";
    }

    /// <summary>
    /// Redraws the normal chest area from the TreasureBox count and SBox. With no boxes it shows
    /// only the buy button and stops. With 1 to 4 boxes it shows the big chest plus count minus 1
    /// small ones, e.g. 3 boxes show the big chest and small children 0 and 1. With 5 or more the
    /// chest visibility is left as it was. Status 1 then shows the open button, a future stamp
    /// starts the countdown with cost and spark, and a past stamp shows the open button.
    /// </summary>
    private void InitNormalBox()
    {
        UnityEngine.MonoBehaviour.print("do InitNormalBox");
        // Clears any earlier spark first, so redrawing during a cooldown doesn't keep the old
        // effect.
        this.DestoryEffect();
        long normalboxcount = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(Currency.TreasureBox);
        if (normalboxcount <= 0)
        {
            this._fui.m_Btn_BuyJingui.visible = true;
            this._fui.m_Com_dabaoxiang.visible = false;
            this._fui.m_List_xiaobaoxiang.visible = false;
            //m_Btn_normal_buy
            this._fui.m_Btn_normal_buy.visible = false;
            this._fui.m_Btn_liidakai.visible = false;
            this._fui.m_Btn_normal_free.visible = false;
            this._fui.m_shijian_normal.visible = false;
            return;
        }
        else if (normalboxcount > 0 && normalboxcount < 5)
        {
            Debug.Log("count:" + this._fui.m_List_xiaobaoxiang.numChildren);
            // Hides every small chest first, so a smaller count than before leaves no stale ones
            // visible.
            for (int j = 0; j < this._fui.m_List_xiaobaoxiang.numChildren; j++)
            {
                this._fui.m_List_xiaobaoxiang.GetChildAt(j).visible = false;
            }
            for (int i = 0; i < normalboxcount; i++)
            {
                if (i == 0)
                {
                    this._fui.m_Com_dabaoxiang.visible = true;
                }
                else
                {
                    this._fui.m_List_xiaobaoxiang.GetChildAt(i - 1).visible = true;
                }
            }
            this._fui.m_Btn_BuyJingui.visible = false;
            this._fui.m_List_xiaobaoxiang.visible = true;
        }
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (myBox == null)
        {
            Debug.Log("box is null");
            return;
        }
        Debug.Log("普通宝箱状态： " + myBox.normalboxstatus);
        if (myBox.normalboxstatus == 1)
        {
            this.SetNormalBoxStatus(true);
            return;
        }
        // Remaining milliseconds, divided by 1000f for the timer, e.g. 90500 ms becomes 90.5
        // seconds.
        long normalLeftTime = myBox.normalboxStamp - BXDateUtil.CurrentUnixMs();
        Debug.Log("时间间隔：" + normalLeftTime);
        if (normalLeftTime > 0)
        {
            this.ShowNormalXH(Global.GetConstants().normalboxXH);
            this.PlayOpenEffect();
            base.StartCoroutine(this.NormalTimer(normalLeftTime / 1000f));
            this.SetNormalBoxStatus(false);
        }
        else
        {
            this.SetNormalBoxStatus(true);
        }
    }

    /// <summary>
    /// Takes the spark from the pool with AutoRelease off, so it stays until DestoryEffect, and
    /// hosts it in m_G_BoxOpen through a new wrapper.
    /// </summary>
    public void PlayOpenEffect()
    {
        this.effectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.ui_spark);
        this.effectBase.AutoRelease = false;
        this.effectBase.ReStart(true);
        this.effectwrapper = new GoWrapper(this.effectBase.gameObject);
        this._fui.m_G_BoxOpen.SetNativeObject(this.effectwrapper);
    }

    /// <summary>
    /// Destroys the effect and clears the wrapper target; the wrapper object itself stays in the
    /// field.
    /// </summary>
    private void DestoryEffect()
    {
        if (this.effectBase != null)
        {
            this.effectBase.DestoryThis();
            this.effectBase = null;
        }
        if (this.effectwrapper != null)
        {
            this.effectwrapper.wrapTarget = null;
        }
    }

    /// <summary>
    /// In the consume entry, value1 is the currency id whose button icon is shown and value2 the
    /// amount shown as text; btnIconName supplies the package and item names for the URL.
    /// </summary>
    private void ShowNormalXH(int consumeId)
    {
        ConsumeInfoPO consume = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);
        int consumetype = consume.value1;
        int consumecount = consume.value2;
        CurrencyInfoPO curCurrency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(consumetype);
        this._fui.m_Btn_normal_buy.m_xiaohao.m_icon.icon = UIPackage.GetItemURL(curCurrency.btnIconName[0], curCurrency.btnIconName[1]);
        this._fui.m_Btn_normal_buy.m_xiaohao.m_title.text = consumecount.ToString();
    }

    /// <summary>
    /// flag true shows the open button and hides the timer and buy button; false shows the timer
    /// and buy button. While the tutorial's free-open step is active, a visible buy button is
    /// swapped for the free button, which is otherwise hidden.
    /// </summary>
    public void SetNormalBoxStatus(bool flag)
    {
        this._fui.m_shijian_normal.visible = !flag;
        this._fui.m_Btn_liidakai.visible = flag;
        //normal_buy
        this._fui.m_Btn_normal_buy.visible = !flag;
        this._fui.m_Btn_normal_free.visible = false;
        if (SingletonManagerBase<TeachManager>.GetInstance().IsTeachChestOpenFree())
        {
            if (this._fui.m_Btn_normal_buy.visible)
            {
                this._fui.m_Btn_normal_buy.visible = false;
                this._fui.m_Btn_normal_free.visible = true;
            }
        }
    }

    /// <summary>
    /// Status 1 starts the cooldown through ResetBoxStatus and tells the tutorial; a stamp still in
    /// the future restarts the countdown and spark; otherwise one box is opened through SubBox.
    /// </summary>
    private void OpenNormalBox(FUIEventCallBack callBack)
    {
        this.DestoryEffect();
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (myBox == null)
        {
            Debug.Log("box is null");
            return;
        }
        Debug.Log("普通宝箱状态： " + myBox.normalboxstatus);
        if (myBox.normalboxstatus == 1)
        {
            this.ResetBoxStatus();
            SingletonManagerBase<TeachManager>.GetInstance().TreasureChestOpenBox(this);
            return;
        }
        long normalLeftTime = myBox.normalboxStamp - BXDateUtil.CurrentUnixMs();
        Debug.Log("时间间隔：" + normalLeftTime);
        if (normalLeftTime > 0)
        {
            this.SetNormalBoxStatus(false);
            base.StartCoroutine(this.NormalTimer(normalLeftTime / 1000f));
            this.PlayOpenEffect();
            return;
        }
        this.SubBox();
    }

    private void Event_NormalBuy(FUIEventCallBack callBack)
    {
        // Spends normalboxXH to skip the wait; SubBox runs only when Consume returns true.
        bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().normalboxXH, true, true);
        Debug.Log("result:" + result);
        if (result)
        {
            this.SubBox();
        }
        else
        {
            Debug.Log("余额不足~");
        }
    }

    /// <summary>
    /// Free button shown by the tutorial path opens without any cost.
    /// </summary>
    private void Event_NormalFreeOpen(FUIEventCallBack callBack)
    {
        this.SubBox();
    }

    private void Event_BuyJingui(FUIEventCallBack callBack)
    {
        // On success this adds a green egg through AddBoxCurrency, saves the user and restarts the
        // normal cooldown.
        bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().buyJGId, true, true);
        Debug.Log("result:" + result);
        if (result)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().AddBoxCurrency(Currency.Egg_green);
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
            this.ResetBoxStatus();
        }
        else
        {
            Debug.Log("余额不足~");
        }
    }

    /// <summary>
    /// Sets the expiry to now plus normalboxCD minutes, e.g. 30 gives 1,800,000 ms, marks status 2,
    /// saves currency and box, then redraws through InitNormalBox, which starts the countdown.
    /// </summary>
    private void ResetBoxStatus()
    {
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (myBox == null)
        {
            Debug.Log("box is null");
            return;
        }
        this.SetNormalBoxStatus(false);
        myBox.normalboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().normalboxCD * 60000L;
        myBox.normalboxstatus = 2;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveBox();
        this.InitNormalBox();
    }

    /// <summary>
    /// Marks status 1 and saves before taking one TreasureBox, so the open button stays shown; the
    /// next click on it reaches ResetBoxStatus and starts the cooldown. It then opens the award
    /// window and tells the tutorial.
    /// </summary>
    private void SubBox()
    {
        Debug.Log("before:" + SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(Currency.TreasureBox));
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (myBox == null)
        {
            Debug.Log("box is null");
            return;
        }
        myBox.normalboxstatus = 1;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveBox();
        this.SetNormalBoxStatus(true);
        SingletonManagerBase<UserDataManager>.GetInstance().SubCurrency(Currency.TreasureBox, 1L, false);
        this.OpenNow(false);
        SingletonManagerBase<TeachManager>.GetInstance().TreasureChestOpenFreeBtn(this);
        Debug.Log("after:" + SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(Currency.TreasureBox));
    }

    /// <summary>
    /// A future stamp starts the free countdown; otherwise the free button shows and status becomes
    /// 2 in memory, without a save here.
    /// </summary>
    private void InitFreeBox()
    {
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (myBox == null)
        {
            Debug.Log("box is null");
            return;
        }
        long freeLeftTime = myBox.freeboxStamp - BXDateUtil.CurrentUnixMs();
        Debug.Log("时间间隔：" + freeLeftTime);
        if (freeLeftTime > 0)
        {
            base.StartCoroutine(this.FreeTimer(freeLeftTime / 1000f));
            this.SetFreeBoxStatus(false);
            return;
        }
        this.SetFreeBoxStatus(true);
        myBox.freeboxstatus = 2;
    }

    private void SetFreeBoxStatus(bool flag)
    {
        this._fui.m_shijian_free.visible = !flag;
        this._fui.m_Btn_liidakai1.visible = flag;
    }

    /// <summary>
    /// Only status 2 opens: it sets status 1 and a stamp freeboxCD minutes ahead, saves, restarts
    /// the countdown through InitFreeBox and opens the award window. Any other status ignores the
    /// click.
    /// </summary>
    private void OpenFreeBox(FUIEventCallBack callBack)
    {
        SBox myBox = SingletonManagerBase<UserDataManager>.GetInstance().GetBox();
        if (myBox == null)
        {
            Debug.Log("box is null");
            return;
        }
        if (myBox.freeboxstatus == 2)
        {
            myBox.freeboxstatus = 1;
            myBox.freeboxStamp = BXDateUtil.CurrentUnixMs() + Global.GetConstants().freeboxCD * 60000L;
            Debug.Log("过期时间：" + System.DateTime.Now.AddMinutes(Global.GetConstants().freeboxCD));
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveBox();
            this.SetFreeBoxStatus(false);
            this.InitFreeBox();
            this.OpenNow(true);
        }
    }

    private void InitDiamond()
    {
        this.ShowDiamondXH(Global.GetConstants().diamondboxXH);
    }

    /// <summary>
    /// Opens only when the diamondboxXH consume succeeds; otherwise just logs.
    /// </summary>
    private void OpenItemBox(FUIEventCallBack callBack)
    {
        bool result = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(Global.GetConstants().diamondboxXH, true, true);
        if (result)
        {
            this.OpenNow(false);
        }
        else
        {
            Debug.Log("余额不足~");
        }
    }

    /// <summary>
    /// Switches interface first so the opening window exists for GetWindowById, then hands it the
    /// award list, which it plays from index 0.
    /// </summary>
    private void OpenNow(bool isFree)
    {
        Global.ChangeInterface(FUIInterfaceId.TreasureChest_dakai);
        FUIWindow_TreasureChest_dakaiVO window = FUIManager.Instance.GetWindowById<FUIWindow_TreasureChest_dakaiVO>(FUIWindowId.TreasureChest_dakai);
        window.PlayCoroutine(this.AwardIdList);
    }

    private void ShowDiamondXH(int consumeId)
    {
        ConsumeInfoPO consume = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);
        int consumetype = consume.value1;
        int consumecount = consume.value2;
        CurrencyInfoPO curCurrency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(consumetype);
        this._fui.m_Btn_xiaohaodakai.m_Btn_HS.m_Com.m_icon.icon = UIPackage.GetItemURL(curCurrency.btnIconName[0], curCurrency.btnIconName[1]);
        this._fui.m_Btn_xiaohaodakai.m_Btn_HS.m_Com.m_title.text = consumecount.ToString();
    }

    /// <summary>
    /// Exit and Refuse both close this window as a popup through FUIPopupManager.
    /// </summary>
    private void Exit(FUIEventCallBack callBack)
    {
        Debug.Log("close this");
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
    }

    private void BackInterface(FUIEventCallBack callBack)
    {
        this.PressBLogic();
    }

    private void Refuse(FUIEventCallBack callBack)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
    }

    /// <summary>
    /// Loads the UI/game package, builds the view, attaches this component and binds it; unlike the
    /// result window, SetWindow here runs no init.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_TreasureChest ui_TreasureChest = UI_TreasureChest.CreateInstance();
        GRoot.inst.AddChild(ui_TreasureChest);
        FUIWindow_TreasureChestVO fUIWindow_TreasureChestVO = ui_TreasureChest.displayObject.gameObject.AddComponent<FUIWindow_TreasureChestVO>();
        fUIWindow_TreasureChestVO.SetWindow(ui_TreasureChest);
        return fUIWindow_TreasureChestVO;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (UI_TreasureChest)window;
    }
}
