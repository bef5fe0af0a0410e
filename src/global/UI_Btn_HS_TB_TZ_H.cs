/*
 * Component wrapper for "Btn_HS_TB_TZ_H" that exposes only its first child, as an image field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_TZ_H : GComponent
	{
		public const string URL = "ui://2ubyok8ohm043y";

		public GImage m_anniu_huanganniu;

		public UI_Btn_HS_TB_TZ_H()
		{
		}

		public static UI_Btn_HS_TB_TZ_H CreateInstance()
		{
			return (UI_Btn_HS_TB_TZ_H)UIPackage.CreateObject("global", "Btn_HS_TB_TZ_H");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_anniu_huanganniu = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			// Calls RemoveObserver on the default NotificationCenter before base disposal runs.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
