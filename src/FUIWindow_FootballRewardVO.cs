/*
 * Three buttons let the player pick where to shoot. Each button calls ShootAtTheGoal with the
 * player's position offset by (-4, 5, 85), (0, 5, 85) or (4, 5, 85). The controller is fetched
 * once in InitOnAwake, and a click does nothing if no controller was found then.
 */
using UnityEngine;
using game;
using DG.Tweening;
using Highlighter;
using FairyGUI;

public class FUIWindow_FootballRewardVO : FUIWindowBase
{

    private PlayerController player;
    protected UI_FootballReward _fui;

    public FUIWindow_FootballRewardVO()
    {
    }

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_BalllReward1, new CustomEventDelegate(OnLeftButtonClick));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_BalllReward2, new CustomEventDelegate(OnMidButtonClick));
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_BalllReward3, new CustomEventDelegate(OnRightButtonClick));
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
    }
    public override void ReStart()
    {
        base.ReStart();
    }

    private void OnLeftButtonClick(FUIEventCallBack callback)
    {
        if (player == null) return;
        // The target is taken from where the player stands at the moment of the click, so the aim
        // follows the player's current position.
        player.ShootAtTheGoal(player.GetPlayerPos() + new Vector3(-4f, 5f, 85f));
    }

    private void OnMidButtonClick(FUIEventCallBack callback) 
    {
        if (player == null) return;
        player.ShootAtTheGoal(player.GetPlayerPos() +new Vector3(0, 5f, 85f));

    }

    private void OnRightButtonClick(FUIEventCallBack callback) 
    {
        if (player == null) return;
        player.ShootAtTheGoal(player.GetPlayerPos() + new Vector3(4f, 5f, 85f));

    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_FootballReward _fui = UI_FootballReward.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_FootballRewardVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_FootballRewardVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_FootballReward)window;
    }
}
