/*
 * Typed wrapper for the global package's BJ_list item that binds nothing beyond the base build.
 * The cast in CreateInstance holds only after this type is registered for URL.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_list: GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93g";


        public static UI_BJ_list CreateInstance()
        {
            return (UI_BJ_list)UIPackage.CreateObject("global", "BJ_list");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
