/*
 * Button "Btn_gouwuche" exposing its controller and the image at child index 0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_gouwuche : GButton
	{
		public const string URL = "ui://2ubyok8ow1o824";

		public Controller c_button;
		public GImage m_annniu_gouwu;

		public UI_Btn_gouwuche()
		{
		}

		public static UI_Btn_gouwuche CreateInstance()
		{
			// The cast throws InvalidCastException if the created object is not a UI_Btn_gouwuche.
			return (UI_Btn_gouwuche)UIPackage.CreateObject("global", "Btn_gouwuche");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_annniu_gouwu = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
