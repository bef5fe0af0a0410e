/*
 * Typed wrapper for the global package's BJ_di_tanchuang item that binds no children, controllers
 * or transitions. It adds only the typed CreateInstance and the RemoveObserver call made before
 * base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_di_tanchuang: GComponent
    {
        public const string URL = "ui://2ubyok8oxzq93f";


        public static UI_BJ_di_tanchuang CreateInstance()
        {
            return (UI_BJ_di_tanchuang)UIPackage.CreateObject("global", "BJ_di_tanchuang");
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
