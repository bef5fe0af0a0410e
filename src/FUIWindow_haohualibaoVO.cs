/*
 * Shows the character gift packs as a horizontally scrolling list, with left and right buttons and
 * a buy button on each pack. Initialize creates one cell per gift on awake and binds each buy
 * button with its cell as event data. SetupVisible later refills those same cells, and can move
 * one character's gift to the front. A buy starts a payment; on success it grants the awards,
 * refreshes gift data, runs the handler once, closes this popup and opens the reward tips.
 * closeGuard keeps the close button and Back from closing the popup twice, until ReStart or
 * Initialize resets it.
 */
using System.Collections.Generic;
using UnityEngine;
using game;
using System;
using FairyGUI;

public class FUIWindow_haohualibaoVO : FUIWindowBase
{
	protected UI_haohualibao _fui;
	private bool closeGuard = false;
	public System.Action handler;
	private float defaultWidth = 800f;
	public FUIWindow_haohualibaoVO()
    {
    }

    public override void InitOnAwake()
    {
        base.InitOnAwake();

        FUIEventManager.Instance.AddCustomEvent(_fui.m_JueSeLiBao.m_Btn_guanbi, OnCloseButtonClick);
        FUIEventManager.Instance.AddCustomEvent(_fui.m_JueSeLiBao.m_Btn_zuo, OnHorizontalButtonClick);
        FUIEventManager.Instance.AddCustomEvent(_fui.m_JueSeLiBao.m_Btn_you, OnHorizontalButtonClick);

        Initialize();
    }

    public override void ReStart()
    {
        base.ReStart();

        closeGuard = false;
    }

    /// <summary>
    /// 设置可视状态
    /// </summary>
    /// <param name="playerId">-1代表全部显示出来</param>
    public void SetupVisible(int playerId = -1)
    {
        // Hides every cell first, so cells beyond the gift count stay hidden.
        for (int i = 0; i < _fui.m_JueSeLiBao.m_giftList.GetChildren().Length; i++)
        {
            _fui.m_JueSeLiBao.m_giftList.GetChildAt(i).visible = false;
        }
        List<PlayerGiftInfoPO> lib = PlayerGiftManager.Instance.GetGifts();
        if (playerId != -1)//切换角色礼包时
        {
            PlayerGiftInfoPO info = null;
            for (int i = 0; i < lib.Count; i++)
            {
                if (playerId == lib[i].playerId)
                {
                    info = lib[i];
                    // The chosen gift moves to the front; if no gift matches, the order stays.
                    lib.RemoveAt(i);
                    break;
                }
            }
            if (info != null)
            {
                lib.Insert(0, info);
            }
        }
        // Reuses the cells made by Initialize by index, so the list must already hold a cell for
        // each gift. With gifts for players 1, 2 and 3 and playerId 3, the cells show 3, 1, 2.
        for (int i = 0; i < lib.Count; i++)
        {
            UI_jueselibao cell = _fui.m_JueSeLiBao.m_giftList.GetChildAt(i) as UI_jueselibao;
            cell.Initialize(lib[i]);
            cell.visible = true;
        }
    }
    /// <summary>
    /// 显示所有
    /// </summary>
    public void Initialize()
    {
        var lib = PlayerGiftManager.Instance.GetGifts();
        for (int i = 0; i < lib.Count; i++)
        {
            UI_jueselibao cell = UI_jueselibao.CreateInstance();
            cell.Initialize(lib[i]);
            _fui.m_JueSeLiBao.m_giftList.AddChild(cell);

            // The loop index and the cell are passed along with the binding; the cell comes back
            // as callback.data in OnBuyButtonClick.
            FUIEventManager.Instance.AddCustomEventArray(cell.m_Btn_dakai, i, OnBuyButtonClick, cell);
        }
		closeGuard = false;
    }

    private void OnBuyButtonClick(FUIEventCallBack callback)
    {
        // Reads the pay id, character and awards from the pressed cell before paying, so the
        // payment callback uses that cell's values.
        var libao = callback.data as UI_jueselibao;
        var payId = libao.payId;
        var playerId = libao.roleId;
        var awardIds = libao.awardIds;

		PayManager.Instance.Pay(payId, (result) => {
			switch (result)
			{
				case PayResult.Success:
					Gain(payId, awardIds, playerId);
					FUIPopupManager.Instance.ClosePopup(this);
					Global.StatisticsByPifu(playerId);

					FUIWindow_RewardTipsVO window = FUIPopupManager.Instance.ShowPopup(FUIWindowId.RewardTips) as FUIWindow_RewardTipsVO;
					// RewardTips lists only the currency awards among awardIds; the text names the
					// gift's two description fields in red.
					window.Initialize(awardIds, "获得[color=#FF0000]" + libao.inf.desc1 + libao.inf.desc2 + "[/color]和以下物品：");
					break;
				// On failure or cancel nothing happens, and the popup stays open for another try.
				case PayResult.Failure:
					break;
				case PayResult.Cancel:
					break;
			}
		});
    }
    
    private void OnCloseButtonClick(FUIEventCallBack callback)
    {
        // After the first close, further clicks or Back presses are ignored until ReStart clears
        // the flag.
        if (closeGuard) return;
        closeGuard = true;
        FUIPopupManager.Instance.ClosePopup(this);
    }

    /// <summary>
    /// Back does what the close button does, its guard included. The keys stay locked while the
    /// popup closes, as the default Back has them.
    /// </summary>
    protected override void PressBLogic()
    {
        LockJoystack();
        OnCloseButtonClick(null);
    }

    private void OnHorizontalButtonClick(FUIEventCallBack callback)
    {
        GButton btn = callback.sender.asButton;
        // Both arrow buttons share this handler, and the sender tells them apart.
        if (btn == _fui.m_JueSeLiBao.m_Btn_zuo)
        {
            float fromX = _fui.m_JueSeLiBao.m_giftList.scrollPane.posX;
            // Scrolls one page of 800 units with animation: from posX 1600, the left button goes
            // to 800 and the right one to 2400.
            _fui.m_JueSeLiBao.m_giftList.scrollPane.SetPosX(fromX - defaultWidth, true);
        }
        else
        {
            float fromX = _fui.m_JueSeLiBao.m_giftList.scrollPane.posX;
            _fui.m_JueSeLiBao.m_giftList.scrollPane.SetPosX(fromX + defaultWidth, true);
        }
    }

    private void Gain(string payId, List<int> awardIds, int playerId)
    {

		for (int i = 0; i < awardIds.Count; i++)
		{
			AwardManager.Instance.Award(awardIds[i]);
		}
		// Currency is saved once after all the awards, not once per award.
		UserDataManager.Instance.SoleSaveCurrency();

        PlayerGiftManager.Instance.RefresGiftDatas();
        NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");

		// The handler runs at most once for each time it is set, and is then cleared.
		if (handler != null)
		{
			handler();
			handler = null;
		}
    }

    new
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_haohualibao win =  UI_haohualibao.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_haohualibaoVO u=win.displayObject.gameObject.AddComponent<FUIWindow_haohualibaoVO>();
        u.SetWindow(win);
        return u;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_haohualibao)window;
    }
}
