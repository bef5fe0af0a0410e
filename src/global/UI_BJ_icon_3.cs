/*
 * Typed wrapper for the global package's BJ_icon_3 item that exposes an icon loader and a text.
 * Child 0 is left unbound, so the two fields come from indices 1 and 2 after the base has built
 * the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_icon_3: GComponent
    {
        public const string URL = "ui://2ubyok8onzgu5x";

        public FairyGUI.GLoader m_icon;
        public FairyGUI.GTextField m_Text_shu;

        public static UI_BJ_icon_3 CreateInstance()
        {
            return (UI_BJ_icon_3)UIPackage.CreateObject("global", "BJ_icon_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_icon = (FairyGUI.GLoader)GetChildAt(1);
            m_Text_shu = (FairyGUI.GTextField)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
