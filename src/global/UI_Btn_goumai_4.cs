/*
 * Button "Btn_goumai_4" with the same shape as UI_Btn_goumai_2: a controller plus a title text
 * field at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_goumai_4 : GButton
	{
		public const string URL = "ui://2ubyok8omwxa96";

		public Controller c_button;
		public GTextField m_title;

		public UI_Btn_goumai_4()
		{
		}

		public static UI_Btn_goumai_4 CreateInstance()
		{
			return (UI_Btn_goumai_4)UIPackage.CreateObject("global", "Btn_goumai_4");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields stay null until this override has run.
			c_button = GetControllerAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
