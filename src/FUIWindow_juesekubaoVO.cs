/*
 * Runs a paid gift-pack popup that shows the awards and price of the pay entry keyed by PAY_ID,
 * and hands the buy button to PayManager. When the purchase succeeds, it grants the awards, closes
 * itself and opens the reward tips window. CreateWindow builds the component and calls SetWindow,
 * which must come before InitOnAwake because InitOnAwake reads _fui to fill the award slots and
 * register both buttons. Closing by button or Back runs handler and, unless targetCurrencyType is
 * -1, opens the JiangLi popup once the close_haohua_gift ad reports ready.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using global;
using UnityEngine;
using game;

public class FUIWindow_juesekubaoVO : FUIWindowBase
{

    /// <summary>
    /// RefreshAward and ClickBuy both look up this key, so the awards and price on screen come from
    /// the same entry that is bought.
    /// </summary>
    private const string PAY_ID = "PAY_ID_DALIBAO";

    protected game.UI_juesekubao _fui;

    /// <summary>
    /// Award slots in display order, where award i of the pay entry is drawn into slot i. The null
    /// check means the list is built only once.
    /// </summary>
    private List<UI_BJ_icon_6> m_List_item = null;

    /// <summary>
    /// This value is handed to the JiangLi popup after closing; -1 makes ClickClose stop before the
    /// ad check.
    /// </summary>
    public int targetCurrencyType;

    /// <summary>
    /// ClickClose runs this on close; after a purchase it goes to the reward tips window instead of
    /// being run here.
    /// </summary>
    public System.Action handler;

    public FUIWindow_juesekubaoVO()
    {
    
    }

    public override void InitOnAwake()
    {
        if (m_List_item == null)
        {
            m_List_item = new List<UI_BJ_icon_6>();
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon1);
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon2);
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon3);
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon4);
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon5);
            m_List_item.Add(_fui.m_Com_haohualibao.m_Com_icon6);
        }
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Com_haohualibao.m_Btn_guanbi, ClickClose);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Com_haohualibao.m_Btn_dakai, ClickBuy);
        Init();
    }

    public override void ReAwake()
    {

    }

    public override void ReStart()
    {

    }

    private void Init()
    {
        RefreshAward();
        RefreshBtnPay();

        if (GameManager.isNextDate)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().ReduceGift();
        }
    }

    private void RefreshBtnBuy()
    {


    }

    private void RefreshBtnPay()
    {

        

    }


    private void ClickBuy(FUIEventCallBack callback)
    {
        PayInfoPO pay = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(PAY_ID);
        // Only result 1 grants the awards and switches windows; 0, 2 and any other value leave the
        // popup open as it is.
        SingletonManagerBase<PayManager>.GetInstance().Pay(pay.payId, (result)=> 
        {
            switch(result)
            {
                case 1:
                    Gain(pay.payId);
                    SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
                    FUIWindow_RewardTipsVO wd = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
                    wd.Initialize(pay.awardIds, string.Empty, handler);
                    Global.StatisticsByZuanshi();
                    break;
                case 0:
                    break;
                case 2:
                    break;
            }
        });
    }

    /// <summary>
    /// Static, so it works without this window: it looks the pay entry up again by id, grants each
    /// award id in list order, then saves currency once after the loop.
    /// </summary>
    public static void Gain(string payId)
    {
        PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(payId);
        List<int> awardList = payInfo.awardIds;

        for (int i = 0; i < awardList.Count; i++)
        {
            SingletonManagerBase<AwardManager>.GetInstance().Award(payInfo.awardIds[i]);

        }
        SingletonManagerBase <UserDataManager>.GetInstance().SoleSaveCurrency();
    }

    /// <summary>
    /// Same pattern as Gain, but driven by the ids of a GrowGiftPO instead of a pay entry.
    /// </summary>
    private static void AddAward(GrowGiftPO gift)
    {
        for (int i = 0; i < gift.giftIds.Count; i++)
        {
            int id = gift.giftIds[i];
            SingletonManagerBase<AwardManager>.GetInstance().Award(id);
        }

        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
    }


    private void ClickPay(FUIEventCallBack callback)
    {

    }

    private void ClickClose(FUIEventCallBack callBack)
    {
        // The popup closes first, handler runs next, and the ad check comes last, so JiangLi only
        // opens after this window is gone. If the ad is not ready, nothing more happens.
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);

        if (null != handler)
        {
            handler();
        }

        if (targetCurrencyType == -1)
        {
            return;
        }
        SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.close_haohua_gift, (bool ready) =>
        {
            if (ready == true)
            {
                FUIWindow_JiangLiVO wd = (SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.JiangLi)) as FUIWindow_JiangLiVO;
                wd.awardType = targetCurrencyType;
            }
        });
    }

    /// <summary>
    /// Back does what the close button does: the handler runs and the video offer may follow. The
    /// keys stay locked while the popup plays its OUT, as the default Back has them.
    /// </summary>
    protected override void PressBLogic()
    {
        LockJoystack();
        // ClickClose never reads its argument, so null is passed.
        ClickClose(null);
    }

    private void RefreshAward()
    {
        PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(PAY_ID);
        for (int i = 0; i <payInfo.awardIds.Count ; i++)
        {
            m_List_item[i].SetAward(payInfo.awardIds[i]);
        }

        // Only the text before the first dot is shown: a costDesc of "30.00" gives "30" for the
        // price text and the button title, and a costDesc with no dot is used whole.
        string[] price = payInfo.costDesc.Split('.');
        _fui.m_Com_haohualibao.m_Text_tejia.text = price[0];
        _fui.m_Com_haohualibao.m_Btn_dakai.m_title.text = price[0] + "元立即打开";
    }



    public static FUIWindowBase CreateWindow()
    {
        // The package is loaded before CreateInstance builds the component from it. The script is
        // then attached to the display object's GameObject and bound through SetWindow.
        UIPackage.AddPackage("UI/game");
        UI_juesekubao fui = game.UI_juesekubao.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_juesekubaoVO vo = fui.displayObject.gameObject.AddComponent<FUIWindow_juesekubaoVO>();
        vo.SetWindow(fui);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_juesekubao)window;
    }
}
