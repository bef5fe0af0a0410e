/*
 * Button "Btn_libaoyou" exposing a controller, one image and the transitions at indexes 0 and 1.
 * UI_Btn_libaozuo has the same layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_libaoyou : GButton
	{
		public const string URL = "ui://2ubyok8okir68w";

		public Controller c_button;
		public GImage m_anniu_1;
		public Transition t_toSmall;
		public Transition t_toNormal;

		public UI_Btn_libaoyou()
		{
		}

		public static UI_Btn_libaoyou CreateInstance()
		{
			return (UI_Btn_libaoyou)UIPackage.CreateObject("global", "Btn_libaoyou");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_1 = (GImage)GetChildAt(0);
			// Transitions are bound by index, so t_toSmall and t_toNormal follow the package's
			// transition order, not their names.
			t_toSmall = GetTransitionAt(0);
			t_toNormal = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
