/*
 * Wraps the "Btn_HS_DAN_4" button from the "global" package. Once FairyGUI builds it from package
 * XML, its first controller, first child image and three transitions are available as typed
 * fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_DAN_4 : GButton
	{
		public const string URL = "ui://2ubyok8ogbjn8u";

		public Controller c_button;
		public GImage m_anniu_1;
		public Transition t_toSmall;
		public Transition t_toNormal;
		public Transition t_tishi;

		public UI_Btn_HS_DAN_4()
		{
		}

		public static UI_Btn_HS_DAN_4 CreateInstance()
		{
			return (UI_Btn_HS_DAN_4)UIPackage.CreateObject("global", "Btn_HS_DAN_4");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Members are bound by index after base construction, so reordering controllers,
			// children or transitions in the package changes what each field holds.
			c_button = GetControllerAt(0);
			m_anniu_1 = (GImage)GetChildAt(0);
			t_toSmall = GetTransitionAt(0);
			t_toNormal = GetTransitionAt(1);
			t_tishi = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
