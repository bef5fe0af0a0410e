/*
 * Typed wrapper for the global package's BJ_shurukuang item that exposes a single text input,
 * child 1, through m_Input. Child 0 is skipped, and the cast needs child 1 to be a GTextInput.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_shurukuang: GComponent
    {
        public const string URL = "ui://2ubyok8onz438y";

        public GTextInput m_Input;

        public static UI_BJ_shurukuang CreateInstance()
        {
            return (UI_BJ_shurukuang)UIPackage.CreateObject("global", "BJ_shurukuang");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Input = (GTextInput)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
