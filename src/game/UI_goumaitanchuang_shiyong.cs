/*
 * Purchase-popup button that fills its inner UI_goumaitanchuang child from a PayInfoPO. Init hides
 * the child's two mianfei parts, sets the icon from the global package by iconName, and shows the
 * award and cost text.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using yy;

namespace game
{
    public class UI_goumaitanchuang_shiyong : GButton
{
    public const string URL = "ui://8y1sjbkpjtsa5o";
    public Controller c_button;
    public UI_goumaitanchuang m_Btn_shangpin;
    public Transition t_IN;

    private PayInfoPO _po;

    private void OnDispose()
    {
    }

    private void OnCreate()
    {
    }

    /// <summary>
    /// This runs only after ConstructFromXML has bound m_Btn_shangpin, because every line here
    /// writes into that child.
    /// </summary>
    public void Init(PayInfoPO po)
    {
        this._po = po;
        this.m_Btn_shangpin.m_COm_mianfei.visible = false;
        this.m_Btn_shangpin.m_Btn_mianfei.visible = false;
        this.m_Btn_shangpin.m_icon.icon = UIPackage.GetItemURL("global", this._po.iconName);
        this.m_Btn_shangpin.m_Text.text = this._po.awardDesc;
        this.m_Btn_shangpin.m_Btn_shangpin.title = this._po.costDesc;
    }

    public static UI_goumaitanchuang_shiyong CreateInstance()
    {
        return (UI_goumaitanchuang_shiyong) UIPackage.CreateObject("game", "goumaitanchuang_shiyong");
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        this.c_button = base.GetControllerAt(0);
        // Only child 0 is bound, and Init writes all its data into it.
        this.m_Btn_shangpin = (UI_goumaitanchuang) base.GetChildAt(0);
        this.t_IN = base.GetTransitionAt(0);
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
