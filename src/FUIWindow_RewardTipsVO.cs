/*
 * Lists granted items, each as an icon with an "x count" label, under a description line. Three
 * Initialize overloads fill the list: from one currency and count, from award ids, or from a
 * currency-to-amount map. Each overload clears the list first and shows a fixed default heading
 * when desc is left at its default. The optional handler is stored and runs once when the popup
 * closes, by the close button or by Back, and is then cleared so that a later close cannot run it
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using game;
using global;
using System;
using DG.Tweening;
using FairyGUI;

public class FUIWindow_RewardTipsVO : FUIWindowBase
{
    protected UI_RewardTips _fui;
	/// <summary>
	/// Replaced by every Initialize call, so only the latest caller's handler runs.
	/// </summary>
	private System.Action handler;
    public FUIWindow_RewardTipsVO()
    {
    }

    public override void InitOnAwake()
    {
        base.InitOnAwake();
        FUIEventManager.Instance.AddCustomEvent(_fui.m_com.m_Btn_guanbi, OnCloseButtonClick);
    }

    public override void ReStart()
    {
        base.ReStart();
    }

	public void Initialize(int type, int count, string desc = "", System.Action handler = null)
	{
		_fui.m_com.m_List_daoju.RemoveChildren();

		CurrencyInfoPO info = PropertyManager.Instance.GetPrototypeValue<CurrencyInfoPO>(type);
		UI_BJ_icon_4 item = UI_BJ_icon_4.CreateInstance();
		// btnIconName holds the package name and the item name that FairyGUI's GetItemURL takes.
		item.m_icon.icon = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
		item.m_Text_shu.text = "x " + count;
		_fui.m_com.m_List_daoju.AddChild(item);

		this.handler = handler;

		if (desc != string.Empty)
		_fui.m_com.m_desc.text = desc;
		else
		_fui.m_com.m_desc.text = "获得以下物品：";
	}

	public void Initialize(List<int> awardIds, string desc = "", System.Action handler = null)
	{
		_fui.m_com.m_List_daoju.RemoveChildren();
		this.handler = handler;
		for (int i = 0; i < awardIds.Count; i++)
		{
			int awardId = awardIds[i];
			AwardInfoPO award = PropertyManager.Instance.GetPrototypeValue<AwardInfoPO>(awardId);
			// Only currency awards are shown; any other award type is skipped and gets no entry.
			if (award.type != AwardType.currency) continue;
			// For a currency award, value1 is the currency id and value2 the amount shown, so
			// value2 of 50 appears as "x 50".
			int currencyId = award.value1;
			CurrencyInfoPO info = PropertyManager.Instance.GetPrototypeValue<CurrencyInfoPO>(currencyId);
            UI_BJ_icon_4 item = UI_BJ_icon_4.CreateInstance();
			item.m_icon.icon = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
			item.m_Text_shu.text = "x " + award.value2;
			_fui.m_com.m_List_daoju.AddChild(item);
		}

		if (desc != string.Empty)
		_fui.m_com.m_desc.text = desc;
		else
		_fui.m_com.m_desc.text = "获得以下物品：";
	}

	public void Initialize(Dictionary<int, int> dic, string desc = "", System.Action handler = null)
	{
		_fui.m_com.m_List_daoju.RemoveChildren();
		this.handler = handler;
		// Keys are currency ids and values are amounts; entries appear in the dictionary's
		// enumeration order.
		foreach (var pair in dic)
		{
			CurrencyInfoPO info = PropertyManager.Instance.GetPrototypeValue<CurrencyInfoPO>(pair.Key);
            UI_BJ_icon_4 item = UI_BJ_icon_4.CreateInstance();
			item.m_icon.icon = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
			item.m_Text_shu.text = "x " + pair.Value;
			_fui.m_com.m_List_daoju.AddChild(item);
		}
		if (desc != string.Empty)
			_fui.m_com.m_desc.text = desc;
		else
			_fui.m_com.m_desc.text = "获得以下物品：";
	}

    private void OnCloseButtonClick(FUIEventCallBack callback)
    {
        FUIPopupManager.Instance.ClosePopup(this);
		if (handler != null)
		{
			handler();
			handler = null;
		}
	}

    /// <summary>
    /// Back does what the close button does, the handler included. The keys stay locked while the
    /// popup closes, as the default Back has them.
    /// </summary>
    protected override void PressBLogic()
    {
        LockJoystack();
        OnCloseButtonClick(null);
    }

    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_RewardTips win =  UI_RewardTips.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_RewardTipsVO u=win.displayObject.gameObject.AddComponent<FUIWindow_RewardTipsVO>();
        u.SetWindow(win);
        return u;
    }

    
    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_RewardTips)window;
    }
}
