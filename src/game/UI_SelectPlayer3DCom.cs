/*
 * FairyGUI component that shows a 3D player model inside its role graph. Loader releases any
 * previous model, asks PlayerManager for a UI player controller built from the info's uiResId, and
 * places the controller's GameObject in m_role through a GoWrapper. Release undoes this both on
 * reload and on Dispose. PlayUpgradeEffect and ReleaseUpgradeEffect start and stop the
 * controller's particles.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
    public class UI_SelectPlayer3DCom : GComponent
{
    public const string URL = "ui://8y1sjbkpl78l6e";
    public GGraph m_effect;
    public GGraph m_role;
    private UIPlayerController controller;
    private GoWrapper wrapper;
    public PlayerInfoPO inf;

    public UIPlayerController Controller
    {
        get
        {
            return this.controller;
        }
    }

    private void OnDispose()
    {
        this.Release();
    }

    private void OnCreate()
    {
    }

    private void Release()
    {
        if (this.wrapper != null)
        {
            // The wrapper is emptied before the controller is handed back, so m_role no longer
            // holds the returned model.
            this.wrapper.wrapTarget = null;
        }
        if (this.controller != null)
        {
            this.controller.ConstomStopParticles();
            SingletonManagerBase<PlayerManager>.GetInstance().UIPlayerRelease(this.controller);
            this.controller = null;
        }
        this.ReleaseUpgradeEffect();
    }

    public void Loader(PlayerInfoPO inf)
    {
        // Default placement is 1000 along z and -90 along y at 50 times scale, passed on to the
        // three-argument overload.
        Vector3 pos = new Vector3(0f, -90f, 1000f);
        Vector3 scale = new Vector3(50f, 50f, 50f);
        this.Loader(inf, pos, scale);
    }

    public void Loader(PlayerInfoPO info, Vector3 pos, Vector3 scale)
    {
        this.inf = info;
        // Releasing first hands the previous controller back to PlayerManager before a new one
        // replaces the reference. Without this, every reload would leave the old model behind.
        this.Release();
        this.controller = SingletonManagerBase<PlayerManager>.GetInstance().UICreatePlayer(this.inf.uiResId, pos, scale);
        this.controller.RandomFreeActionSpeed();
        this.wrapper = new GoWrapper(this.controller.gameObject);
        this.m_role.SetNativeObject(this.wrapper);
    }

    public void PlayUpgradeEffect()
    {
        if (this.controller != null)
        {
            this.controller.ConstomStartParticles();
        }
    }

    public void ReleaseUpgradeEffect()
    {
        if (this.controller != null)
        {
            this.controller.ConstomStopParticles();
        }
    }

    public static UI_SelectPlayer3DCom CreateInstance()
    {
        return (UI_SelectPlayer3DCom) UIPackage.CreateObject("game", "SelectPlayer3DCom");
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        // Children are bound by index, so the package layout must keep the effect graph at 0 and
        // the role graph at 1.
        this.m_effect = (GGraph) base.GetChildAt(0);
        this.m_role = (GGraph) base.GetChildAt(1);
        this.OnCreate();
    }

    public override void Dispose()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        this.OnDispose();
        base.Dispose();
    }
}
}
