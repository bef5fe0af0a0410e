/*
 * Typed wrapper for the "Bangzhuxinxi" component, holding a nested UI_tanchuang and its IN and OUT
 * transitions once ConstructFromXML has run.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Bangzhuxinxi : GComponent
	{
		public const string URL = "ui://8y1sjbkpkqlt66";

		public UI_tanchuang m_shezhi;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_Bangzhuxinxi CreateInstance()
		{
			return (UI_Bangzhuxinxi)UIPackage.CreateObject("game", "Bangzhuxinxi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 has no field, so the nested component is taken from index 1.
			m_shezhi = (UI_tanchuang)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
