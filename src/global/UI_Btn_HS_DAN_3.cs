/*
 * GButton subclass for the global package's Btn_HS_DAN_3 item. It binds the same controller, image
 * and four transitions as UI_Btn_HS_DAN_1, but has no title field, so only child 0 is bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_Btn_HS_DAN_3: GButton
    {
        public const string URL = "ui://2ubyok8ogbjn8s";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_zhankai;
        public Transition t_xiaoshi;

        public static UI_Btn_HS_DAN_3 CreateInstance()
        {
            return (UI_Btn_HS_DAN_3)UIPackage.CreateObject("global", "Btn_HS_DAN_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            // Transition slots 0 to 3 line up with UI_Btn_HS_DAN_1's fields of the same names only
            // while the package data keeps them in this order.
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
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
