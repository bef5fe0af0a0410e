/*
 * Asks whether to quit. The exit button quits the application, and the back button closes this
 * popup, passing true as ClosePopup's second argument. Apart from binding the two buttons once in
 * InitOnAwake, awake and restart do nothing.
 */
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_GameExitUIVO : FUIWindowBase
{

   
    protected UI_GameExitUI _fui;

    public FUIWindow_GameExitUIVO()
    {
    }

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_tanchaung.m_Btn_exit, new CustomEventDelegate(Exit));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_tanchaung.m_Btn_back, new CustomEventDelegate(Refuse));
    }

    public override void ReAwake()
    {

    }

    public override void ReStart()
    {

    }

    private void Exit(FUIEventCallBack callBack)
    {
        // Application.Quit ends a player build; in the Unity editor it has no effect.
        Application.Quit();
    }

    private void Refuse(FUIEventCallBack callBack)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this,true);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_GameExitUI _fui = UI_GameExitUI.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_GameExitUIVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_GameExitUIVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GameExitUI)window;
    }
}
