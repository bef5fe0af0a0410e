/*
 * GButton subclass for the global package's Btn_DAN_xiao item that binds controller 0 and child 1.
 * Child 1 is cast to UI_anniuwenzi, which works only if that class is registered for its own item
 * URL before the button is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_Btn_DAN_xiao: GButton
    {
        public const string URL = "ui://2ubyok8ojtsa4e";

        public Controller c_button;
        public UI_anniuwenzi m_wenzi;

        public static UI_Btn_DAN_xiao CreateInstance()
        {
            return (UI_Btn_DAN_xiao)UIPackage.CreateObject("global", "Btn_DAN_xiao");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_wenzi = (UI_anniuwenzi)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
