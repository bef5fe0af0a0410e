/*
 * Button "Btn_libaozuo" with the same bound members as UI_Btn_libaoyou: a controller, an image and
 * two transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_libaozuo : GButton
	{
		public const string URL = "ui://2ubyok8oy54q8x";

		public Controller c_button;
		public GImage m_anniu_1;
		public Transition t_toSmall;
		public Transition t_toNormal;

		public UI_Btn_libaozuo()
		{
		}

		public static UI_Btn_libaozuo CreateInstance()
		{
			return (UI_Btn_libaozuo)UIPackage.CreateObject("global", "Btn_libaozuo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_1 = (GImage)GetChildAt(0);
			// Reordering transitions in the package changes what these fields hold without raising
			// any error.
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
