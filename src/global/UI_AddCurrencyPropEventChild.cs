/*
 * Typed wrapper for the global package's AddCurrencyPropEventChild item that pairs an icon loader
 * with a number text. Both are read by child index after the base build. CreateInstance yields
 * this class only once it is registered for URL with UIObjectFactory.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_AddCurrencyPropEventChild: GComponent
    {
        public const string URL = "ui://2ubyok8oh7yx4i";

        public FairyGUI.GLoader m_load_iconl;
        public FairyGUI.GTextField m_text_number;

        public static UI_AddCurrencyPropEventChild CreateInstance()
        {
            return (UI_AddCurrencyPropEventChild)UIPackage.CreateObject("global", "AddCurrencyPropEventChild");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 must stay a loader and a text field in that order, or these casts
            // throw InvalidCastException.
            m_load_iconl = (FairyGUI.GLoader)GetChildAt(0);
            m_text_number = (FairyGUI.GTextField)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
