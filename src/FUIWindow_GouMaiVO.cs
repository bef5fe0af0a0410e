/*
 * Builds and runs a purchase window whose entries come from PayManager's shop list. CreateWindow
 * loads the UI package, instantiates the view and attaches this component, and SetWindow stores
 * the typed view in _fui. InitOnAwake then wires the close and item buttons, subscribes to
 * currency refreshes and binds each pay entry to a list child. A click hands the entry's payId to
 * PayManager.Pay, and only a result of 1 grants the award.
 */
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_GouMaiVO : FUIWindowBase
{
    //解析后的对象
	protected game.UI_GouMai _fui ;
	/// <summary>
	/// Holds the bound list children in pay-list order; it is cleared before each rebuild and again
	/// on dispose.
	/// </summary>
	private List<game.UI_goumaitanchuang_shiyong> _listItem = new List<global::game.UI_goumaitanchuang_shiyong>();
	
	public override void InitOnAwake() {
	
		// _fui must already be set by SetWindow, because every line here dereferences it.
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_Btn_guanbi, BackInterface, null);
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_huifugoumai, ClickHuifugoumai, null);
		
		NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");

		_fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold, false);	
		_fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, false);
		_fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond, false);
		_fui.m_Btn_huifugoumai.visible = false;
		_fui.m_btnRemoveAd.visible = false;
		_fui.m_ding.m_ding.visible = true;
		
		CreateItem();
	}
	
	public override void ReAwake() {
	
	}
	
	//界面初始化
    private void OnInitWindow() {
		
	}
    //释放全部资源
	public override void DisposeWindow() {
		_listItem.Clear();
		// Removes every child from index 0 to the end and disposes them, so the list must be
		// rebuilt before it is used again.
		_fui.m_List.RemoveChildren(0, -1, true);
		base.DisposeWindow();
	}
    //从其他界面唤回
	public override void ReStart() {
		NotifUpdateCurrent(null);
	}
    //创建所有商品选项
	private void CreateItem() {
		_listItem.Clear();
		List<PayInfoPO> list = SingletonManagerBase<PayManager>.GetInstance().GetShopPayInfo();
		for (int i = 0; i < list.Count; i++)
		{
			PayInfoPO po = list[i];
			// Entries are not created here; they are mapped onto the list children that already
			// exist, in the same order, so there must be one child of this type at each index.
			game.UI_goumaitanchuang_shiyong item = _fui.m_List.GetChildAt(i) as game.UI_goumaitanchuang_shiyong;
			item.name = "Btn_shangpin";
			item.Init(po);
			_listItem.Add(item);
			// The PayInfoPO passed as event data is what ClickItems reads back from callBack.data.
			SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(item, i, ClickItems, po);
		}
	}
	//刷新ui数据
	private void NotifUpdateCurrent(Notification notif) {
		_fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency();
		_fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency();
		_fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency();
	}
    private void BackInterface(FUIEventCallBack callBack)
    {
        PressBLogic();
    }
    //回复购买事件
    private void ClickHuifugoumai(FUIEventCallBack callBack) {
	}

    /// <summary>
    /// 点击购买钻石选项
    /// </summary>
    /// <param name="callBack"></param>
    private void ClickItems(FUIEventCallBack callBack) {
		PayInfoPO inf = (PayInfoPO)callBack.data;
		// Result 1 grants the award and result 0 only logs; any other result does nothing.
		SingletonManagerBase<PayManager>.GetInstance().Pay(inf.payId, delegate(int type) {
			if(type == 1)
			{
				string payName = inf.payId;
				SingletonManagerBase<PayManager>.GetInstance().PayAward(payName);
			}
			if(type == 0)
			{
				Debug.Log("支付失败");
			}
		});
	}
    //创建界面对象
	public static FUIWindowBase CreateWindow(){
    	FairyGUI.UIPackage.AddPackage("UI/game");
    	game.UI_GouMai window = game.UI_GouMai.CreateInstance();
    	FairyGUI.GRoot.inst.AddChild(window);
		FUIWindow_GouMaiVO fuiWindow  = window.displayObject.gameObject.AddComponent<FUIWindow_GouMaiVO >();
		fuiWindow.SetWindow(window);
        return fuiWindow;
	}
	
	//解析窗口对象
	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		_fui = (game.UI_GouMai)window;
		//一次性加载固定资源
		this.OnInitWindow();
	}
}
