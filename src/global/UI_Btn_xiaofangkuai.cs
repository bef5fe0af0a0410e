/*
 * Button "Btn_xiaofangkuai" exposing its controller and a GLoader at child index 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_xiaofangkuai : GButton
	{
		public const string URL = "ui://2ubyok8ow1o82d";

		public Controller c_button;
		public GLoader m_icon;

		public UI_Btn_xiaofangkuai()
		{
		}

		public static UI_Btn_xiaofangkuai CreateInstance()
		{
			return (UI_Btn_xiaofangkuai)UIPackage.CreateObject("global", "Btn_xiaofangkuai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Child 0 is not bound. The loader must stay at index 1, or this cast throws.
			m_icon = (GLoader)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
