/*
 * Button "Btn_wangyou" that binds a controller and the image at child 0, the same shape as
 * UI_Btn_wangzuo.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_wangyou : GButton
	{
		public const string URL = "ui://2ubyok8ow1o82j";

		public Controller c_button;
		public GImage m_Btn_you;

		public UI_Btn_wangyou()
		{
		}

		public static UI_Btn_wangyou CreateInstance()
		{
			return (UI_Btn_wangyou)UIPackage.CreateObject("global", "Btn_wangyou");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Base construction must finish first so the lookups at index 0 succeed.
			c_button = GetControllerAt(0);
			m_Btn_you = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
