/*
 * Button "Btn_goumai_5" that binds its controller and two text fields: a title at child 1 and
 * m_remainTime at child 2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_goumai_5 : GButton
	{
		public const string URL = "ui://2ubyok8omwxa97";

		public Controller c_button;
		public GTextField m_title;
		public GTextField m_remainTime;

		public UI_Btn_goumai_5()
		{
		}

		public static UI_Btn_goumai_5 CreateInstance()
		{
			return (UI_Btn_goumai_5)UIPackage.CreateObject("global", "Btn_goumai_5");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_title = (GTextField)GetChildAt(1);
			// A child at index 2 that is not a text field makes this cast throw
			// InvalidCastException.
			m_remainTime = (GTextField)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
