/*
 * Button "Btn_huodong" exposing its controller and first child image.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_huodong : GButton
	{
		public const string URL = "ui://2ubyok8olkpv6e";

		public Controller c_button;
		public GImage m_annniu_huodong;

		public UI_Btn_huodong()
		{
		}

		public static UI_Btn_huodong CreateInstance()
		{
			return (UI_Btn_huodong)UIPackage.CreateObject("global", "Btn_huodong");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_annniu_huodong = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			// Calls RemoveObserver on the default NotificationCenter before the GButton teardown.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
