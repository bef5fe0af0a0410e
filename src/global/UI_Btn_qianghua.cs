/*
 * Global button that, while its hint image is visible, spawns a UI_surprise effect into m_effect
 * through a GoWrapper, and plays t_huangdong on loop outside teaching mode. HideSelect destroys
 * the effect and empties the wrapper; it runs at the start of every SetHitAction and on Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace @global
{
    public class UI_Btn_qianghua : GButton
{
    public const string URL = "ui://2ubyok8oxzq93d";
    public Controller c_button;
    public GGraph m_effect;
    public GLoader m_icon;
    public GImage m_hint;
    public Transition t_huangdong;

    private EffectBase eBase;
    private GoWrapper wrapper;

    private void OnDispose()
    {
        this.HideSelect();
    }

    private void OnCreate()
    {
    }

    public void SetHitAction()
    {
        // Clearing first means repeated calls never leave more than one effect attached.
        this.HideSelect();
        if (this.m_hint.visible)
        {
            this.eBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_surprise);
            // AutoRelease is set false, so within this class the effect is ended only by
            // DestoryThis in HideSelect.
            this.eBase.AutoRelease = false;
            this.eBase.ReStart(true);
            this.wrapper = new GoWrapper(this.eBase.gameObject);
            this.m_effect.SetNativeObject(this.wrapper);
        }
        if (!TeachManager.IsTeach() && this.m_hint.visible)
        {
            // In FairyGUI a play count of -1 repeats the transition without end, until Stop runs
            // on a later call.
            this.t_huangdong.Play(-1, 0f, null);
        }
        else
        {
            this.t_huangdong.Stop();
        }
    }

    public void HideSelect()
    {
        if (this.eBase != null)
        {
            this.eBase.DestoryThis();
            this.eBase = null;
        }
        if (this.wrapper != null)
        {
            this.wrapper.wrapTarget = null;
            this.wrapper = null;
        }
    }

    public static UI_Btn_qianghua CreateInstance()
    {
        return (UI_Btn_qianghua) UIPackage.CreateObject("global", "Btn_qianghua");
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        this.c_button = base.GetControllerAt(0);
        this.m_effect = (GGraph) base.GetChildAt(1);
        this.m_icon = (GLoader) base.GetChildAt(2);
        this.m_hint = (GImage) base.GetChildAt(3);
        // Transition index 2 is read, so the package must define at least three transitions for
        // this button.
        this.t_huangdong = base.GetTransitionAt(2);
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
