/*
 * Typed wrapper for the game package's zanting item: a background image, a text and two
 * UI_Btn_HS_DAN_2 buttons, bound from children 0 to 3. gameBinder.BindAll registers it for URL.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using global;

namespace game
{
    public class UI_zanting: GComponent
    {
        public const string URL = "ui://8y1sjbkpo98v69";

        public GImage m_tanchuang;
        public FairyGUI.GTextField m_Text;
        public global::global.UI_Btn_HS_DAN_2 m_Btn_exit;
        public global::global.UI_Btn_HS_DAN_2 m_Btn_back;

        public static UI_zanting CreateInstance()
        {
            return (UI_zanting)UIPackage.CreateObject("game", "zanting");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_tanchuang = (GImage)GetChildAt(0);
            m_Text = (FairyGUI.GTextField)GetChildAt(1);
            // Both buttons share one class, so the exit and back fields are told apart only by
            // indices 2 and 3 matching the package's child order.
            m_Btn_exit = (global::global.UI_Btn_HS_DAN_2)GetChildAt(2);
            m_Btn_back = (global::global.UI_Btn_HS_DAN_2)GetChildAt(3);
        }

        public override void Dispose()
        {
            // RemoveObserver runs while the component is still intact; base.Dispose then releases
            // it together with its children.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
