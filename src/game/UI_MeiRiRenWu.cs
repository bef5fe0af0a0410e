/*
 * Binds three nested panels, UI_RenWu_1 to UI_RenWu_3, and the t_IN and t_OUT transitions of the
 * MeiRiRenWu component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_MeiRiRenWu : GComponent
	{
		public const string URL = "ui://8y1sjbkpeq7o5e";

		public UI_RenWu_1 m_Renwu_1;
		public UI_RenWu_3 m_Renwu_3;
		public UI_RenWu_2 m_Renwu_2;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_MeiRiRenWu CreateInstance()
		{
			return (UI_MeiRiRenWu)UIPackage.CreateObject("game", "MeiRiRenWu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Renwu_1 = (UI_RenWu_1)GetChildAt(1);
			// The display order is 1, 3, 2: m_Renwu_3 sits at index 2 and m_Renwu_2 at index 3.
			m_Renwu_3 = (UI_RenWu_3)GetChildAt(2);
			m_Renwu_2 = (UI_RenWu_2)GetChildAt(3);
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
