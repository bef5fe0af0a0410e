/*
 * Typed wrapper for the game package's xiaotanchuang item that exposes a count text, an icon
 * loader, a title, a nested icon component and a group. All of them are bound by child index once
 * the base has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
    public class UI_xiaotanchuang: GComponent
    {
        public const string URL = "ui://8y1sjbkp5bfw64";

        public FairyGUI.GTextField m_Text_shuliang;
        public FairyGUI.GLoader m_icon_tubiao;
        public FairyGUI.GTextField m_title;
        public UI_Baoxianxiang_icon m_com_icon;
        public GGroup m_levelUpdate;

        public static UI_xiaotanchuang CreateInstance()
        {
            return (UI_xiaotanchuang)UIPackage.CreateObject("game", "xiaotanchuang");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Text_shuliang = (FairyGUI.GTextField)GetChildAt(1);
            m_icon_tubiao = (FairyGUI.GLoader)GetChildAt(2);
            m_title = (FairyGUI.GTextField)GetChildAt(4);
            // This cast holds because gameBinder.BindAll maps the Baoxianxiang_icon item to
            // UI_Baoxianxiang_icon. Children 0 and 3 are left unbound.
            m_com_icon = (UI_Baoxianxiang_icon)GetChildAt(5);
            m_levelUpdate = (GGroup)GetChildAt(6);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
