/*
 * GButton subclass for the global package's Btn_HS_DAN_2 item that binds controller 0, an image, a
 * title and transitions 0 to 2. UI_tanchuang and UI_zanting cast children to this class, so it
 * must be registered for URL before those dialogs are built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_Btn_HS_DAN_2: GButton
    {
        public const string URL = "ui://2ubyok8oqc0b4v";

        public Controller c_button;
        public GImage m_anniu_1;
        public FairyGUI.GTextField m_title;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_HS_DAN_2 CreateInstance()
        {
            return (UI_Btn_HS_DAN_2)UIPackage.CreateObject("global", "Btn_HS_DAN_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            m_title = (FairyGUI.GTextField)GetChildAt(1);
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
            // t_tishi is the third transition; the first two follow the same order as in
            // UI_Btn_HS_DAN.
            t_tishi = GetTransitionAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
