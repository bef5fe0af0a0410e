/*
 * Offers a reward for watching a rewarded video. The close button only closes the popup. The play
 * button asks ADManager for a video: when the callback reports type 1, it grants a random amount
 * of a currency and shows it in the reward tips popup; any other type shows a text notice instead.
 * The popup closes in both cases. The caller must set awardType before the play button is pressed,
 * since AddCurrency reads it then.
 */
using UnityEngine;
using game;
using System;
using FairyGUI;

public class FUIWindow_JiangLiVO : FUIWindowBase
{
    protected UI_JiangLi _fui;
	/// <summary>
	/// Used both as the RandomAwardInfPO id and as the Currency value, so the two tables must share
	/// their ids.
	/// </summary>
	public int awardType;
    public FUIWindow_JiangLiVO()
    {
    }

    public override void InitOnAwake()
    {
        base.InitOnAwake();
        FUIEventManager.Instance.AddCustomEvent(_fui.m_Kanshipin.m_Btn_guanbi, OnCloseButtonClick);
        FUIEventManager.Instance.AddCustomEvent(_fui.m_Kanshipin.m_Btn_guankashipin, OnPlayAdButtonClick);
    }

    public override void ReStart()
    {
        base.ReStart();
    }

    private void OnCloseButtonClick(FUIEventCallBack callback)
    {
        FUIPopupManager.Instance.ClosePopup(this);
    }
    private void OnPlayAdButtonClick(FUIEventCallBack callback)
    {
        ADManager.Instance.PlayAwardVideo(ADManager.ADID.close_haohua_gift, (type, desc) =>
        {
            Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
            if (type == 1)
            {
                AddCurrency();
                FUIPopupManager.Instance.ClosePopup(this);
            }
            else
            {
                Global.TextPopupBox("没有可看的广告！");
                FUIPopupManager.Instance.ClosePopup(this);
            }
        });            
    }
    private void AddCurrency()
    {
		RandomAwardInfPO info = PropertyManager.Instance.GetPrototypeValue<RandomAwardInfPO>(awardType);
        // Random.Range on ints leaves out its upper bound, so the +1 makes max reachable: min 10
        // and max 20 give an amount from 10 to 20.
        long count = UnityEngine.Random.Range(info.min, info.max+1);
		UserDataManager.Instance.AddCurrency((Currency)awardType, count);
		UserDataManager.Instance.SoleSaveCurrency();

		FUIWindow_RewardTipsVO window = FUIPopupManager.Instance.ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
		window.Initialize(awardType, (int)count);
    }

    new
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_JiangLi win =  UI_JiangLi.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_JiangLiVO u=win.displayObject.gameObject.AddComponent<FUIWindow_JiangLiVO>();
        u.SetWindow(win);
        return u;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_JiangLi)window;
    }
}
