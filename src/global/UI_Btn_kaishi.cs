/*
 * Button "Btn_kaishi" that binds its controller and the image at child 0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_kaishi : GButton
	{
		public const string URL = "ui://2ubyok8ow1o822";

		public Controller c_button;
		public GImage m_anniu_kaishi;

		public UI_Btn_kaishi()
		{
		}

		public static UI_Btn_kaishi CreateInstance()
		{
			// Each call creates a new instance from the "global" package.
			return (UI_Btn_kaishi)UIPackage.CreateObject("global", "Btn_kaishi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_kaishi = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
