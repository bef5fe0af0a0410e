/*
 * Button "Btn_renwu" that binds its controller and the image at child 0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_renwu : GButton
	{
		public const string URL = "ui://2ubyok8oqyts4j";

		public Controller c_button;
		public GImage m_anniu_renwu;

		public UI_Btn_renwu()
		{
		}

		public static UI_Btn_renwu CreateInstance()
		{
			return (UI_Btn_renwu)UIPackage.CreateObject("global", "Btn_renwu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// The cast throws if child 0 is not a GImage.
			m_anniu_renwu = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
