/*
 * Asks the player to trade one currency for another. The top shows an amount of type. The exchange
 * button shows the requireCount of requireType that the trade costs, marked green when the player
 * holds enough. Initialize must be called before either button is used, since it stores the
 * currencies, amounts and optional callback that the handlers read. With enough held, exchanging
 * spends the player's whole balance of type and requireCount of requireType, closes the popup and
 * runs the callback. Otherwise a purchase popup opens, aimed at requireType.
 */
using UnityEngine;
using game;
using System;
using FairyGUI;

public class FUIWindow_TishiwenziVO : FUIWindowBase
{
	protected UI_Tishiwenzi _fui;
	private Currency requireType;
	private int requireCount;

	private Currency type;			// UI顶部显示的类型
	private System.Action rechargeButtonCallback;

	public FUIWindow_TishiwenziVO()
	{
	}

	public override void InitOnAwake()
	{
		base.InitOnAwake();
		FUIEventManager.Instance.AddCustomEvent(_fui.m_com.m_Btn_huobi, OnExchangeButtonClick);
		FUIEventManager.Instance.AddCustomEvent(_fui.m_com.m_Btn_guanbi, OnCloseButtonClick);
	}

    public override void ReStart()
    {
        base.ReStart();
    }

	public void Initialize(Currency type, int count, Currency requireType, int requireCount, System.Action rechargeButtonCallback = null)
	{
		this.type = type;
		this.requireType = requireType;
		this.requireCount = requireCount;
		this.rechargeButtonCallback = rechargeButtonCallback;

		_fui.m_com.m_Com_qian.m_icon.icon = GetIcon(type);
		_fui.m_com.m_Btn_huobi.m_Btn_HS.m_Com.m_icon.icon = GetIcon(requireType);

		_fui.m_com.m_Com_qian.m_title.text = count.ToString();
		_fui.m_com.m_Btn_huobi.m_Btn_HS.m_Com.m_title.text = requireCount.ToString();

		long cost = UserDataManager.Instance.GetCurrency(requireType);
		_fui.m_com.m_Btn_huobi.m_Btn_HS.m_green.visible = IsRechargeValueEnough();
	}

	protected void OnExchangeButtonClick(FUIEventCallBack callback)
	{
		if (IsRechargeValueEnough())
		{
			// The whole current balance of type is passed to Consume, not the count shown at the
			// top.
			long c = UserDataManager.Instance.GetCurrency(type);
			ConsumeManager.Instance.Consume(type, c);
			ConsumeManager.Instance.Consume(requireType, requireCount);
            FUIPopupManager.Instance.ClosePopup(this);
			if (rechargeButtonCallback != null)
			{
				rechargeButtonCallback();
			}
		}
		else
		{
			FUIWindow_juesekubaoVO window = FUIPopupManager.Instance.ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
			window.targetCurrencyType = (int)requireType;
		}
	}

	protected void OnCloseButtonClick(FUIEventCallBack callback)
	{
        FUIPopupManager.Instance.ClosePopup(this);
	}

	/// <summary>
	/// Uses the Currency value directly as the CurrencyInfoPO id to find the icon.
	/// </summary>
	protected string GetIcon(Currency type)
	{
		int currencyId = (int)type;
		CurrencyInfoPO info = PropertyManager.Instance.GetPrototypeValue<CurrencyInfoPO>(currencyId);
		string iconStr = UIPackage.GetItemURL(info.btnIconName[0], info.btnIconName[1]);
		return iconStr;
	}

	protected bool IsRechargeValueEnough()
	{
		// The balance is cast to int before the comparison. With requireCount 100, a balance of
		// 120 passes and a balance of 99 fails.
		int userRechargeValue = (int)UserDataManager.Instance.GetCurrency(requireType);
		return (userRechargeValue >= requireCount);
	}

    new
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_Tishiwenzi win =  UI_Tishiwenzi.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_TishiwenziVO u=win.displayObject.gameObject.AddComponent<FUIWindow_TishiwenziVO>();
        u.SetWindow(win);
        return u;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_Tishiwenzi)window;
    }
}
