/*
 * Shows a locked building with its unlock price, a buy button and arrows to step to the
 * neighbouring building. The home id comes from the static SetHomeId, which must be called before
 * the popup awakes, because Init reads it then. Init also asks the home UI which arrows to show,
 * and leaving by an arrow calls SetOutLockBuding to end that state. Buying spends the home's
 * consume id. On success the popup closes and HomeManager runs the unlock coroutine; otherwise a
 * purchase popup opens and is handed Init as its handler.
 */
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_Lock_buildingVO : FUIWindowBase
{
	protected UI_Lock_building _fui;
	/// <summary>
	/// Static, so every instance shares it and it keeps its value between openings.
	/// </summary>
	private static int _homeId = 0;

	private FUIWindow_HomeUIVO _homeUI;
	public FUIWindow_Lock_buildingVO()
    {
    }

    public override void InitOnAwake()
    {
		FUIEventManager.Instance.AddCustomEvent(_fui.m_Com_lockbuild.m_Btn_buy, ClickBuy);
		FUIEventManager.Instance.AddCustomEvent(_fui.m_Com_lockbuild.m_Btn_left, ClickLeft);
		FUIEventManager.Instance.AddCustomEvent(_fui.m_Com_lockbuild.m_Btn_right, ClickRight);
		Init();
    }

	public override void ReAwake() {
	}

    public override void ReStart()
    {
    }

	private void Init()
	{
		HomeInfoPO info = HomeManager.Instance.GetHomeInf(_homeId);
        _fui.m_Com_lockbuild.m_Btn_buy.SetConsume(info.consumeId);
		_fui.m_Com_lockbuild.m_Txt_title.text = info.name;
		Debug.Log("iconname:" + info.iconName);

		_homeUI = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO>(FUIWindowId.HomeUI);
		bool isleft, isright;
		_homeUI.SetInLockBuding(out isleft, out isright);
		_fui.m_Com_lockbuild.m_Btn_left.visible = isleft;
		_fui.m_Com_lockbuild.m_Btn_right.visible = isright;
	}

	public static void SetHomeId(int homeId)
	{
		_homeId = homeId;
	}

	private void ClickLeft(FUIEventCallBack callback)
	{
		_homeUI.ClickLeft(null);
		nowClose();
	}

	private void ClickRight(FUIEventCallBack callback)
	{
		_homeUI.ClickRight(null);
		nowClose();
	}

	private void nowClose()
	{
		_homeUI.SetOutLockBuding();
		FUIPopupManager.Instance.ClosePopup(this,true);
	}

	private void ClickBuy(FUIEventCallBack callback)
	{
		HomeInfoPO home = HomeManager.Instance.GetHomeInf(_homeId);
		int consumeId = home.consumeId;
		bool isSucc = ConsumeManager.Instance.Consume(consumeId);
		if (isSucc)
		{
			ClickClose(null);
			// The coroutine is started on HomeManager, so it is tied to that object rather than to
			// this popup, which is closing.
			HomeManager.Instance.StartCoroutine(HomeManager.Instance.BuyUnLockHome(_homeId));
		}
		else
		{
			FUIWindow_juesekubaoVO window = FUIPopupManager.Instance.ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
			window.targetCurrencyType = 3;
			// Init is handed over as the handler so that the other popup can make this one re-read
			// the price and the arrows.
			window.handler = Init;
		}
	}

	private static void AddAward(GrowGiftPO gift)
	{
		for (int i = 0;i < gift.giftIds.Count;i++)
		{
			int awardId = gift.giftIds[i];
			AwardManager.Instance.Award(awardId);
		}
		UserDataManager.Instance.SoleSaveCurrency();
	}


	private void ClickClose(FUIEventCallBack callBack)
	{
		FUIPopupManager.Instance.ClosePopup(this);
	}

	new
	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_Lock_building win =  UI_Lock_building.CreateInstance();
		GRoot.inst.AddChild(win);
		FUIWindow_Lock_buildingVO u=win.displayObject.gameObject.AddComponent<FUIWindow_Lock_buildingVO>();
		u.SetWindow(win);
		return u;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_Lock_building)window;
	}
}
