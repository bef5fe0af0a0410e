/*
 * Typed wrapper for the global package's BJ_duihao item that binds controller 0, child image 0 and
 * transition 0.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_duihao: GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93l";

        public Controller c_button;
        public GImage m_BJ_duihao;
        public Transition t_action;

        public static UI_BJ_duihao CreateInstance()
        {
            return (UI_BJ_duihao)UIPackage.CreateObject("global", "BJ_duihao");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers, children and transitions are separate lists, so index 0 in each picks a
            // different object. Reordering any of them in the package data shifts what these
            // fields hold.
            c_button = GetControllerAt(0);
            m_BJ_duihao = (GImage)GetChildAt(0);
            t_action = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
