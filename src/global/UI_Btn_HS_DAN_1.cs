/*
 * GButton subclass for the global package's Btn_HS_DAN_1 item. It has the same controller, image,
 * title and first two transitions as UI_Btn_HS_DAN, plus t_zhankai and t_xiaoshi at transition
 * indices 2 and 3.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_Btn_HS_DAN_1: GButton
    {
        public const string URL = "ui://2ubyok8orxg24p";

        public Controller c_button;
        public GImage m_anniu_1;
        public FairyGUI.GTextField m_title;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_zhankai;
        public Transition t_xiaoshi;

        public static UI_Btn_HS_DAN_1 CreateInstance()
        {
            return (UI_Btn_HS_DAN_1)UIPackage.CreateObject("global", "Btn_HS_DAN_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            m_title = (FairyGUI.GTextField)GetChildAt(1);
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
            // Indices 2 and 3 must exist. On a component with fewer transitions, GetTransitionAt
            // throws while the button is being built.
            t_zhankai = GetTransitionAt(2);
            t_xiaoshi = GetTransitionAt(3);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
