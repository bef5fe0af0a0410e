/*
 * GButton subclass for the global package's Btn_HS_DAN item that binds controller 0, an image, a
 * title text and two transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_Btn_HS_DAN: GButton
    {
        public const string URL = "ui://2ubyok8oxzq93o";

        public Controller c_button;
        public GImage m_anniu_1;
        public FairyGUI.GTextField m_title;
        public Transition t_toSmall;
        public Transition t_toNormal;

        public static UI_Btn_HS_DAN CreateInstance()
        {
            return (UI_Btn_HS_DAN)UIPackage.CreateObject("global", "Btn_HS_DAN");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            m_title = (FairyGUI.GTextField)GetChildAt(1);
            // Transitions are taken by position, not by name. Swapping the first two in the
            // package data swaps which animation t_toSmall and t_toNormal play.
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
