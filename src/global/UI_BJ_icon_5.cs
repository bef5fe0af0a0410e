/*
 * Typed wrapper for the global package's BJ_icon_5 item that binds a frame image, a text and an
 * icon loader from children 0 to 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_icon_5: GComponent
    {
        public const string URL = "ui://2ubyok8oeegr6n";

        public FairyGUI.GImage m_tubiaokuang;
        public FairyGUI.GTextField m_Txt_weihuode;
        public FairyGUI.GLoader m_icon;

        public static UI_BJ_icon_5 CreateInstance()
        {
            return (UI_BJ_icon_5)UIPackage.CreateObject("global", "BJ_icon_5");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each cast throws InvalidCastException if the child at that index has a different
            // type, so the package's child order must stay as bound here.
            m_tubiaokuang = (FairyGUI.GImage)GetChildAt(0);
            m_Txt_weihuode = (FairyGUI.GTextField)GetChildAt(1);
            m_icon = (FairyGUI.GLoader)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
