/*
 * Plays the unlock scene for a character: a 3D model, its ui_select animation and a pooled unlock
 * effect shown inside the UI. A click anywhere closes the popup, but only after the TimeControl
 * transition started in ReStart has finished, which guard enforces. Initialize destroys any
 * previous effect before spawning a new one, so the window holds at most one.
 */
using UnityEngine;
using game;
using FairyGUI;
using DG.Tweening;

public class FUIWindow_UIUnLockRoleEffectVO : FUIWindowBase
{
    // 角色动画
	protected UI_UIUnLockRoleEffect _fui;
	public UI_SelectPlayer3DCom panel;
    protected EffectBase effect;
    protected GoWrapper wrapper;
    /// <summary>
    /// True blocks the any-click close. It is set on awake and after a close, and cleared only when
    /// the transition completes.
    /// </summary>
    private bool guard = false;

    public FUIWindow_UIUnLockRoleEffectVO()
    {
    }

    public override void InitOnAwake()
    {
        base.InitOnAwake();

        FUIEventManager.Instance.AddCustomEvent(_fui.m_AnyClick, (FUIEventCallBack callback) =>
        {
			if (guard) return;

            FUIPopupManager.Instance.ClosePopup(this);
			guard = true;
        });

        panel = _fui.m_3dRole;
		
        guard = true;
    }

    public override void ReStart()
    {
        base.ReStart();

        _fui.t_TimeControl.Play(() => 
        {
            guard = false;
        });

        Initialize(2002);
    }

    public void Initialize(int playerId)
    {
        PlayerInfoPO info = PropertyManager.Instance.GetPrototypeValue<PlayerInfoPO>(playerId);
        panel.Loader(info, new Vector3(0, -300, 1000), Vector3.one * 100);
        panel.Controller.SetTrigger("ui_select");

        DestroyEffect();

        effect = EffectPoolManager.Instance.SpawnEffectBase(EffectId.hero_unlock_effect);
		// Kept from auto release so that the effect stays while the popup shows; DestroyEffect
		// disposes of it through DestoryThis.
		effect.AutoRelease = false;
        effect.ReStart(true);

        // GoWrapper lets the effect's GameObject render inside the FairyGUI display graph.
        wrapper = new GoWrapper(effect.gameObject);
        _fui.m_effect.SetNativeObject(wrapper);
    }

    public void DestroyEffect()
    {
        if (effect != null)
        {
            effect.DestoryThis();
            effect = null;
        }

        if (wrapper != null)
        {
            // Clearing wrapTarget detaches the effect's object from the wrapper before the
            // reference is dropped.
            wrapper.wrapTarget = null;
            wrapper = null;
        }
    }

    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_UIUnLockRoleEffect win =  UI_UIUnLockRoleEffect.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_UIUnLockRoleEffectVO u=win.displayObject.gameObject.AddComponent<FUIWindow_UIUnLockRoleEffectVO>();
        u.SetWindow(win);
        return u;
    }

    
    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_UIUnLockRoleEffect)window;
    }
}
