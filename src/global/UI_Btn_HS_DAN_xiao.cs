/*
 * Typed wrapper for the "Btn_HS_DAN_xiao" button in the "global" package. ConstructFromXML binds
 * its controller, image, title text and two transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_DAN_xiao : GButton
	{
		public const string URL = "ui://2ubyok8ot41780";

		public Controller c_button;
		public GImage m_anniu_1;
		public GTextField m_title;
		public Transition t_toSmall;
		public Transition t_toNormal;

		public UI_Btn_HS_DAN_xiao()
		{
		}

		public static UI_Btn_HS_DAN_xiao CreateInstance()
		{
			// The cast throws InvalidCastException if the package returns an object that is not
			// this class.
			return (UI_Btn_HS_DAN_xiao)UIPackage.CreateObject("global", "Btn_HS_DAN_xiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_1 = (GImage)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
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
