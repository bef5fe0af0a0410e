/*
 * Wraps "Btn_HS_DAN_5" from the "global" package as a button. ConstructFromXML binds its
 * controller, an image, two text fields and four transitions to fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_DAN_5 : GButton
	{
		public const string URL = "ui://2ubyok8oa48598";

		public Controller c_button;
		public GImage m_anniu_1;
		public GTextField m_title;
		public GTextField m_cooldown;
		public Transition t_toSmall;
		public Transition t_toNormal;
		public Transition t_zhankai;
		public Transition t_xiaoshi;

		public UI_Btn_HS_DAN_5()
		{
		}

		public static UI_Btn_HS_DAN_5 CreateInstance()
		{
			return (UI_Btn_HS_DAN_5)UIPackage.CreateObject("global", "Btn_HS_DAN_5");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_1 = (GImage)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
			// Child index 2 is skipped, so that child has no field. A child of another type at
			// index 3 makes this cast throw InvalidCastException.
			m_cooldown = (GTextField)GetChildAt(3);
			t_toSmall = GetTransitionAt(0);
			t_toNormal = GetTransitionAt(1);
			t_zhankai = GetTransitionAt(2);
			t_xiaoshi = GetTransitionAt(3);
		}

		public override void Dispose()
		{
			// The observer is removed before base.Dispose runs, while this instance is still
			// intact.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
