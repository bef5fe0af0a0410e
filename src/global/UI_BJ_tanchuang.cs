/*
 * Typed wrapper for the global package's BJ_tanchuang item with no bound children. Its only
 * additions are the typed CreateInstance and the RemoveObserver call that precedes base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace global
{
    public class UI_BJ_tanchuang: GComponent
    {
        public const string URL = "ui://2ubyok8otwy436";


        public static UI_BJ_tanchuang CreateInstance()
        {
            return (UI_BJ_tanchuang)UIPackage.CreateObject("global", "BJ_tanchuang");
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
