/*
 * Button "Btn_goumai_2" exposing its controller and the text field at child index 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_goumai_2 : GButton
	{
		public const string URL = "ui://2ubyok8oeg1k5v";

		public Controller c_button;
		public GTextField m_title;

		public UI_Btn_goumai_2()
		{
		}

		public static UI_Btn_goumai_2 CreateInstance()
		{
			return (UI_Btn_goumai_2)UIPackage.CreateObject("global", "Btn_goumai_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Child 0 gets no field. The title is read from index 1, so the package order must
			// keep it there.
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
