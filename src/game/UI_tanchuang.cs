/*
 * Typed wrapper for the game package's tanchuang item that exposes a rich text field, a plain text
 * field and two buttons whose classes come from the global package. CreateInstance depends on
 * gameBinder.BindAll having mapped URL to this type.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using global;

namespace game
{
    public class UI_tanchuang: GComponent
    {
        public const string URL = "ui://8y1sjbkpkqlt68";

        public FairyGUI.GRichTextField m_Text;
        public global::global.UI_Btn_guanbi m_Btn_guanbi;
        public global::global.UI_Btn_HS_DAN_2 m_Btn_kaifashang;
        public FairyGUI.GTextField m_Text_1;

        public static UI_tanchuang CreateInstance()
        {
            return (UI_tanchuang)UIPackage.CreateObject("game", "tanchuang");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 stay unbound. Indices 2 to 5 must follow the child order in the
            // package data, or a cast throws InvalidCastException.
            m_Text = (FairyGUI.GRichTextField)GetChildAt(2);
            m_Btn_guanbi = (global::global.UI_Btn_guanbi)GetChildAt(3);
            m_Btn_kaifashang = (global::global.UI_Btn_HS_DAN_2)GetChildAt(4);
            m_Text_1 = (FairyGUI.GTextField)GetChildAt(5);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
