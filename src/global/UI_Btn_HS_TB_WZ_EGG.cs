/*
 * Button "Btn_HS_TB_WZ_EGG" that nests a UI_Btn_HS_TB_TZ_egg as its first child. It exposes its
 * controller and one transition.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_WZ_EGG : GButton
	{
		public const string URL = "ui://2ubyok8ogvkg7u";

		public Controller c_button;
		public UI_Btn_HS_TB_TZ_egg m_Btn_HS;
		public Transition t_teach_shake;

		public UI_Btn_HS_TB_WZ_EGG()
		{
		}

		public static UI_Btn_HS_TB_WZ_EGG CreateInstance()
		{
			return (UI_Btn_HS_TB_WZ_EGG)UIPackage.CreateObject("global", "Btn_HS_TB_WZ_EGG");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_Btn_HS = (UI_Btn_HS_TB_TZ_egg)GetChildAt(0);
			// Only the transition at index 2 gets a field. Transitions 0 and 1 can be reached only
			// through GetTransitionAt.
			t_teach_shake = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
