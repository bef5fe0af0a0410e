/*
 * Typed wrapper for the global package's BJ_guang item with no bound children. ConstructFromXML
 * only runs the base build, and Dispose calls RemoveObserver on the default NotificationCenter
 * before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_guang: GComponent
    {
        public const string URL = "ui://2ubyok8oeq7o49";


        public static UI_BJ_guang CreateInstance()
        {
            return (UI_BJ_guang)UIPackage.CreateObject("global", "BJ_guang");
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
