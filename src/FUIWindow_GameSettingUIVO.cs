/*
 * Settings popup with three toggles plus help, developer-info and code-redeem buttons. On each
 * show, ReStart builds one list row per entry in ITEM_NAMES, maps row i to SettingType i+1 and
 * shows the check mark when the stored value is nonzero. A click flips that value between 0 and 1,
 * refreshes every row's mark and saves the settings. It then applies the change for quality, sound
 * or music.
 */
using UnityEngine;
using game;
using FairyGUI;
using System.Collections.Generic;

public class FUIWindow_GameSettingUIVO : FUIWindowBase
{
    /// <summary>
    /// Order matters: entry i maps to SettingType i+1, so reordering these names changes which
    /// setting each row controls.
    /// </summary>
    static string[] ITEM_NAMES = { "音乐", "音效", "高画质体验" };

    protected UI_GameSettingUI _fui;
    /// <summary>
    /// Rows are kept in build order; UpdateSettingItem relies on index i here matching SettingType
    /// i+1.
    /// </summary>
    private List<UI_BJ_xuanxiang> itemList = new List<UI_BJ_xuanxiang>();

    public FUIWindow_GameSettingUIVO()
  {
  }

	public override void InitOnAwake ()
  {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_guanbi, new CustomEventDelegate(CloseWindow));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_bangzhuxinxi, new CustomEventDelegate(ShowHelpInfo));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_kaifashang, new CustomEventDelegate(ShowDevelopersInfo));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_DuiHuan, new CustomEventDelegate(OnDuiHuanButtonClick));
        // Starts the list empty; ReStart then adds the rows.
        _fui.m_shezhi.m_list.RemoveChildren(0, -1, true);
    }

    public override void ReAwake()
    {
       
    }

  public override void ReStart ()
  {
        CreateSettingItem();
  }

    public override void DisposeWindow()
    {
        itemList.Clear();
        _fui.m_shezhi.m_list.RemoveChildren(0, -1, true);
        base.DisposeWindow();
    }

    private void CreateSettingItem()
    {
        itemList.Clear();
        for (int i = 0; i < ITEM_NAMES.Length; i++)
        {
            UI_BJ_xuanxiang item = game.UI_BJ_xuanxiang.CreateInstance();
            item.m_title.text = ITEM_NAMES[i];
            SettingType type = (SettingType)(i+1);
            int value = UserDataManager.GetInstance().GetGameSetting(type);
            item.m_duihao.visible = value == 0 ? false : true;
            item.name = "Btn_Setting";
            _fui.m_shezhi.m_list.AddChild(item);
            itemList.Add(item);
            // The row's SettingType is passed as the event data, and ClickSetting reads it back
            // from callback.data.
            FUIEventManager.GetInstance().AddCustomEventArray(item, i, new CustomEventDelegate(ClickSetting),type);
        }
    }

    private void UpdateSettingItem()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            UI_BJ_xuanxiang item = itemList[i];
            SettingType type = (SettingType)(i + 1);
            int value = UserDataManager.GetInstance().GetGameSetting(type);
            item.m_duihao.visible = value == 0 ? false : true;
        }
    }

    private void OnDuiHuanButtonClick(FUIEventCallBack callback)
    {
        // This popup closes before the code window opens, so the two are not shown together.
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.CodeUI);
    }

    private void CloseWindow(FUIEventCallBack callback)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
    }

    private void ShowDevelopersInfo(FUIEventCallBack callback)
    {
      // The developer and help buttons open the same Bangzhuxinxi popup and differ only in the
      // string id passed to SetViewData.
      FUIWindowBase window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Bangzhuxinxi);
      (window as FUIWindow_BangzhuxinxiVO).SetViewData(GameInfoStringId.kfs);
  }

    private void ShowHelpInfo(FUIEventCallBack callback)
    {
        FUIWindowBase window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Bangzhuxinxi);
        (window as FUIWindow_BangzhuxinxiVO).SetViewData(GameInfoStringId.help);
    }

    private void ClickSetting(FUIEventCallBack callback)
    {
        SettingType type = (SettingType)callback.data;
        int SettingValue = UserDataManager.GetInstance().GetGameSetting(type);
        // Any nonzero value counts as on and flips to 0; 0 flips to 1.
        int currValue = SettingValue == 0 ? 1 : 0;
        UserDataManager.GetInstance().SetGameSetting(type, currValue);
        UpdateSettingItem();
        UserDataManager.GetInstance().SoleSaveGameSetting();
        if (type==SettingType.quality)
        {
            // Quality is applied from DefHomeId, not from the value just toggled.
            int innerResolution = UserDataManager.GetInstance().DefHomeId;            
            Global.SetGameQuality(innerResolution);
        }
     else if(type==SettingType.sound)
        {
            AudioManager.SetSoundOff();
        }
     else if (type == SettingType.music)
        {
            AudioManager.SetBGMOff();
        }
    }

    public static FUIWindowBase CreateWindow()
  {
    UIPackage.AddPackage ("UI/game");
		UI_GameSettingUI _fui = UI_GameSettingUI.CreateInstance();
		GRoot.inst.AddChild (_fui);
    FUIWindow_GameSettingUIVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_GameSettingUIVO>();
    ui_view.SetWindow(_fui);
    return ui_view;
  }

	public override void SetWindow (GComponent window)
	{
    base.SetWindow (window);
    _fui = (UI_GameSettingUI)window;
  }
}
