/*
 * Pause notice with a single button. When shown it stops the player's sound; the button or Back
 * unpauses the game, closes the popup and resumes that sound. Unlike the pause popup, it plays no
 * ad and has no path to results.
 */
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_GameRefocusUIVO : FUIWindowBase
{     
    private PlayerController player;

    protected UI_GameRefocusUI _fui;

    public FUIWindow_GameRefocusUIVO()
    {
    }

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_dialog.m_Btn_C, new CustomEventDelegate(Refuse));
    }

    public override void ReAwake()
    {

    }

    public override void ReStart()
    {
        // The controller is fetched on each show and kept for Refuse, which skips the sound call
        // if none was found.
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        if (player != null) player.StopSound();
    }

    private void Refuse(FUIEventCallBack callBack)
    {
        GameManager.PauseToGame();
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true); 
        if (player != null) player.ResumeSound();
    }

    /// <summary>
    /// Back resumes play, as the button does.
    /// </summary>
    protected override void PressBLogic()
    {
        Refuse(null);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_GameRefocusUI _fui = UI_GameRefocusUI.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_GameRefocusUIVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_GameRefocusUIVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GameRefocusUI)window;
    }
}
