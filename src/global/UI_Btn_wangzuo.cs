/*
 * Button "Btn_wangzuo" that binds a controller and the image at child 0, the same shape as
 * UI_Btn_wangyou.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_wangzuo : GButton
	{
		public const string URL = "ui://2ubyok8ow1o82k";

		public Controller c_button;
		public GImage m_Btn_zuo;

		public UI_Btn_wangzuo()
		{
		}

		public static UI_Btn_wangzuo CreateInstance()
		{
			return (UI_Btn_wangzuo)UIPackage.CreateObject("global", "Btn_wangzuo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both fields are null before this runs.
			c_button = GetControllerAt(0);
			m_Btn_zuo = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
