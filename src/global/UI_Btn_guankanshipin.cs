/*
 * Button "Btn_guankanshipin" whose first child is a nested UI_anniu_guankanshipin_2 component,
 * exposed together with the controller.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_guankanshipin : GButton
	{
		public const string URL = "ui://2ubyok8oeq7o4a";

		public Controller c_button;
		public UI_anniu_guankanshipin_2 m_Btn_anniu;

		public UI_Btn_guankanshipin()
		{
		}

		public static UI_Btn_guankanshipin CreateInstance()
		{
			return (UI_Btn_guankanshipin)UIPackage.CreateObject("global", "Btn_guankanshipin");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Child 0 must be built as a UI_anniu_guankanshipin_2, or this cast throws.
			m_Btn_anniu = (UI_anniu_guankanshipin_2)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
