/*
 * Typed wrapper for the "Baoxianxiang_icon" component of the "game" package. ConstructFromXML
 * caches its GLoader child and three transitions by index, and these fields are null before that
 * call.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Baoxianxiang_icon : GComponent
	{
		public const string URL = "ui://8y1sjbkph1uo5p";

		public GLoader m_icon;
		public Transition t_Ani_rad;
		public Transition t_Ani_white;
		public Transition t_Ani_smallToScale;

		public static UI_Baoxianxiang_icon CreateInstance()
		{
			return (UI_Baoxianxiang_icon)UIPackage.CreateObject("game", "Baoxianxiang_icon");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GLoader)GetChildAt(0);
			// Transition indices follow their order in the package item, so renaming a field does
			// not change which transition it receives.
			t_Ani_rad = GetTransitionAt(0);
			t_Ani_white = GetTransitionAt(1);
			t_Ani_smallToScale = GetTransitionAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
