/*
 * Typed wrapper for the game package's tishi item that binds a title text, a message text, a close
 * button and two global-package widgets. gameBinder.BindAll registers it for URL, and both
 * CreateInstance and any parent that contains this item rely on that.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using global;

namespace game
{
    public class UI_tishi: GComponent
    {
        public const string URL = "ui://8y1sjbkpkczr9t";

        public global::global.UI_Btn_goumai_3 m_Btn_huobi;
        public global::global.UI_anniu_WZ_LD m_Com_qian;
        public FairyGUI.GTextField m_Txt_mes;
        public global::global.UI_Btn_guanbi m_Btn_guanbi;
        public FairyGUI.GTextField m_Txt_title;

        public static UI_tishi CreateInstance()
        {
            return (UI_tishi)UIPackage.CreateObject("game", "tishi");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 2 is the first exposed child. The casts to global types succeed only when
            // those classes are registered for their own URLs before this object is built.
            m_Btn_huobi = (global::global.UI_Btn_goumai_3)GetChildAt(2);
            m_Com_qian = (global::global.UI_anniu_WZ_LD)GetChildAt(3);
            m_Txt_mes = (FairyGUI.GTextField)GetChildAt(4);
            m_Btn_guanbi = (global::global.UI_Btn_guanbi)GetChildAt(5);
            m_Txt_title = (FairyGUI.GTextField)GetChildAt(6);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
