/*
 * Lets the player type a code and redeem it. The exchange button shows a wait popup and passes the
 * trimmed text to RedeemManager. In the callback the wait popup is closed, and then either the
 * rewards are granted and shown or the returned message is shown. Rewards are added as currency,
 * saved once, summed by type for the reward tips popup, and then this window closes. ReStart
 * clears the input and shows the title again, and clicking the input while it is empty hides the
 * title.
 */
using System.Collections.Generic;
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_CodeUIVO : FUIWindowBase
{
    private FUIWindowBase waitUI;
    private GTextInput input;
    protected UI_CodeUI _fui;
    public FUIWindow_CodeUIVO()
    {
    }

    public override void InitOnAwake()
    {
        base.InitOnAwake();
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_DuiHuanMa.m_Btn_exchange, new CustomEventDelegate(OnExchargeButtonClick));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_DuiHuanMa.m_Btn_guanbi, new CustomEventDelegate(OnCloseButtonClick));
        // The field is cached here so that the exchange and click handlers read the same input
        // that ReStart clears.
        input = _fui.m_DuiHuanMa.m_Com_shurukuang.m_Input;
        input.onClick.Add(OnInputFieldClick);
    }
    public override void ReStart()
    {
        base.ReStart();
        _fui.m_title.visible = true;
        _fui.m_DuiHuanMa.m_Com_shurukuang.m_Input.text = string.Empty;
    }

    private void OnExchargeButtonClick(FUIEventCallBack callback)
    {
        // The wait popup is kept in a field so that the redeem callback can close it before it
        // checks the result.
        waitUI = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.WaitUI);
        string cdkey = input.text.Trim();
        RedeemManager.GetInstance().Redeem(cdkey, (int result, string desc) =>
        {
            if (waitUI != null)
            {
                SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(waitUI);
            }
            if (result == 1)
            {
                List<RedeemManager.Reward> rewards = RedeemManager.GetInstance().GetRewards();
                if (rewards.Count == 0)
                {
                    Global.TextPopupBox("该CDK没有奖励");
                    return;
                }
                Gain(rewards);
                var window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
                Dictionary<int, int> dic = new Dictionary<int, int>();
                // Rewards of the same type are merged: types 2, 2 and 5 with counts 10, 5 and 1
                // become {2: 15, 5: 1}.
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (dic.ContainsKey(rewards[i].type))
                    {
                        dic[rewards[i].type] += rewards[i].count;
                    }
                    else
                    {
                        dic.Add(rewards[i].type, rewards[i].count);
                    }
                }
                window.Initialize(dic, RedeemManager.GetInstance().GetDesc(), null);
                // This window closes only on success; on any other result it stays open with the
                // message, so a code can be typed again.
                SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
            }
            else
            {
                Global.TextPopupBox(desc);
            }
        });
    }
    private void OnInputFieldClick()
    {
        if (input.text.Equals(string.Empty))
        {
            _fui.m_title.visible = false;
        }
    }
    private void OnCloseButtonClick(FUIEventCallBack callback)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this); 
    }
    private void Gain(List<RedeemManager.Reward> awards)
    {
        for (int i = 0; i < awards.Count; i++)
        {
            // Each reward's type is used directly as a Currency value, and the currency is saved
            // once after the loop.
            UserDataManager.GetInstance().AddCurrency((Currency)awards[i].type, awards[i].count, false);
        }
        UserDataManager.GetInstance().SoleSaveCurrency();
    }


    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_CodeUI _fui = UI_CodeUI.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_CodeUIVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_CodeUIVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_CodeUI)window;
    }
}
