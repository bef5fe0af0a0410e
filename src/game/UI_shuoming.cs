/*
 * Typed wrapper for the game package's shuoming item: ConstructFromXML binds child 1 as a nested
 * component and transitions 0 and 1 as t_IN and t_OUT. gameBinder.BindAll maps URL to this class,
 * so FairyGUI builds it in place of a plain GComponent.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace game
{
    public class UI_shuoming: GComponent
    {
        public const string URL = "ui://8y1sjbkptwhg7v";

        public GComponent m_com_shuoming;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_shuoming CreateInstance()
        {
            return (UI_shuoming)UIPackage.CreateObject("game", "shuoming");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_com_shuoming = (GComponent)GetChildAt(1);
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
