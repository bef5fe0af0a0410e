/*
 * Button "Btn_shezhi" exposing its controller and first child image.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_shezhi : GButton
	{
		public const string URL = "ui://2ubyok8ow1o827";

		public Controller c_button;
		public GImage m_anniu_shehzi;

		public UI_Btn_shezhi()
		{
		}

		public static UI_Btn_shezhi CreateInstance()
		{
			return (UI_Btn_shezhi)UIPackage.CreateObject("global", "Btn_shezhi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_shehzi = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			// Calls RemoveObserver on the default NotificationCenter before base cleanup.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
