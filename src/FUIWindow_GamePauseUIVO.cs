/*
 * Pause popup. Each time it is shown it silences the player and asks ADManager to play the
 * game_pause video, only logging the result. Exit sends the game from pause to results; back
 * returns to play and restores the player's sound; both close the popup. The player controller is
 * fetched again on each ReStart, so the sound restored belongs to the same player whose sound was
 * stopped.
 */
using UnityEngine;
using game;
using FairyGUI;
using System;

public class FUIWindow_GamePauseUIVO : FUIWindowBase
{      
    private PlayerController player;

    protected UI_GamePauseUI _fui;

    public FUIWindow_GamePauseUIVO()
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

    static Action<int, string> pj;

    public override void ReStart()
    {
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        if (player != null) player.StopSound();
        // The ad result is only logged; the game stays paused whatever the ad reports.
        ADManager.GetInstance().PlayVideo(ADManager.ADID.game_pause, delegate (int type, string desc)
         {
             Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
          
         });
    }

    private void Exit(FUIEventCallBack callBack)
    {
        GameManager.PauseToResult();
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
      
    }

    private void Refuse(FUIEventCallBack callBack)
    {
        GameManager.PauseToGame();
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
        // Sound resumes only after the game is unpaused, and only if a player was found at
        // ReStart.
        if (player != null) player.ResumeSound();
    }

    /// <summary>
    /// Back resumes play, as the back button does.
    /// </summary>
    protected override void PressBLogic()
    {
        Refuse(null);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_GamePauseUI _fui = UI_GamePauseUI.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_GamePauseUIVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_GamePauseUIVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GamePauseUI)window;
    }
}
