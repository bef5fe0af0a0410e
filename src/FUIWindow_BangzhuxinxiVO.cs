/*
 * Shows a popup with a heading and a body text, filled either directly or from a GameInfoStringPO
 * prototype looked up by id, and closed by either of its two buttons. CreateWindow loads the
 * package, builds the view, adds it under GRoot, attaches this component to its GameObject and
 * passes the view to SetWindow, which stores it in _fui. InitOnAwake and both SetViewData
 * overloads read _fui, so they depend on that assignment.
 */
using FairyGUI;

public class FUIWindow_BangzhuxinxiVO : FUIWindowBase
{
    protected game.UI_Bangzhuxinxi _fui;
    public FUIWindow_BangzhuxinxiVO()
    {
    }

    public override void InitOnAwake()
    {
        // Both buttons route to ClickClose, so neither does anything but close the popup.
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_guanbi,new CustomEventDelegate(ClickClose), null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_kaifashang, new CustomEventDelegate(ClickClose), null);
	}
    public override void ReAwake()
    {

    }

    public override void ReStart()
    {
    }

    public void SetViewData(string title, string value) {

        _fui.m_shezhi.m_Text.text = title;
        _fui.m_shezhi.m_Text_1.text = value;
    }


    public void SetViewData(GameInfoStringId id) {

        GameInfoStringPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<GameInfoStringPO>((int)id);

        _fui.m_shezhi.m_Text.text = info.title;
        _fui.m_shezhi.m_Text_1.text = info.content;
    }

    private void ClickClose(FUIEventCallBack callBack)
   {
       SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
   }
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");

        game.UI_Bangzhuxinxi view = game.UI_Bangzhuxinxi.CreateInstance();
        GRoot.inst.AddChild(view);
        FUIWindow_BangzhuxinxiVO ui = view.displayObject.gameObject.AddComponent<FUIWindow_BangzhuxinxiVO>();
        ui.SetWindow(view);

        return ui;
    }
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (game.UI_Bangzhuxinxi)window;
    }
}
