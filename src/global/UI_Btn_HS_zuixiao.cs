/*
 * Button wrapper "Btn_HS_zuixiao" from the "global" package that binds its controller, an image
 * and a title text field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_zuixiao : GButton
	{
		public const string URL = "ui://2ubyok8orylx45";

		public Controller c_button;
		public GImage m_Btn_anniu;
		public GTextField m_title;

		public UI_Btn_HS_zuixiao()
		{
		}

		public static UI_Btn_HS_zuixiao CreateInstance()
		{
			return (UI_Btn_HS_zuixiao)UIPackage.CreateObject("global", "Btn_HS_zuixiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_Btn_anniu = (GImage)GetChildAt(0);
			// Depends on the package keeping the text field at child index 1, or the cast throws.
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
