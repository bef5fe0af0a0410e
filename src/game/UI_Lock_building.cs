/*
 * Holds a UI_Lock_build panel at child index 1, with t_IN and t_OUT transitions. The panel's own
 * fields are bound by its own ConstructFromXML when FairyGUI builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Lock_building : GComponent
	{
		public const string URL = "ui://8y1sjbkptwvi73";

		public UI_Lock_build m_Com_lockbuild;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_Lock_building CreateInstance()
		{
			return (UI_Lock_building)UIPackage.CreateObject("game", "Lock_building");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Com_lockbuild = (UI_Lock_build)GetChildAt(1);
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
