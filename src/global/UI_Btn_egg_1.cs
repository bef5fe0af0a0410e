/*
 * Button "Btn_egg_1" exposing its controller, an image at child 0 and a nested UI_anniu_WZ_TB at
 * child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_egg_1 : GButton
	{
		public const string URL = "ui://2ubyok8oeegr6l";

		public Controller c_button;
		public GImage m_anniu_niudanji;
		public UI_anniu_WZ_TB m_Com;

		public UI_Btn_egg_1()
		{
		}

		public static UI_Btn_egg_1 CreateInstance()
		{
			return (UI_Btn_egg_1)UIPackage.CreateObject("global", "Btn_egg_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_niudanji = (GImage)GetChildAt(0);
			m_Com = (UI_anniu_WZ_TB)GetChildAt(1);
		}

		public override void Dispose()
		{
			// Removes this instance as an observer on the default NotificationCenter, then lets
			// GButton dispose the rest.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
