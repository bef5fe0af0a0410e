/*
 * Component "Btn_HS_TB_TZ_my" exposing its children 0 and 1, an image and a UI_anniu_WZ_TB_xiao,
 * as fields set during XML construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_TZ_my : GComponent
	{
		public const string URL = "ui://2ubyok8onzgu5z";

		public GImage m_anniu;
		public UI_anniu_WZ_TB_xiao m_Com;

		public UI_Btn_HS_TB_TZ_my()
		{
		}

		public static UI_Btn_HS_TB_TZ_my CreateInstance()
		{
			return (UI_Btn_HS_TB_TZ_my)UIPackage.CreateObject("global", "Btn_HS_TB_TZ_my");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction must run first so the children exist when they are fetched by
			// index.
			base.ConstructFromXML(xml);

			m_anniu = (GImage)GetChildAt(0);
			m_Com = (UI_anniu_WZ_TB_xiao)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
