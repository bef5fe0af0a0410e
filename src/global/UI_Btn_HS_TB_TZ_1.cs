/*
 * Plain component "Btn_HS_TB_TZ_1", not a button. Its first two children, an image and a
 * UI_anniu_WZ_TB, are exposed as typed fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_TZ_1 : GComponent
	{
		public const string URL = "ui://2ubyok8oenuq3t";

		public GImage m_anniu_huanganniu;
		public UI_anniu_WZ_TB m_Com;

		public UI_Btn_HS_TB_TZ_1()
		{
		}

		public static UI_Btn_HS_TB_TZ_1 CreateInstance()
		{
			return (UI_Btn_HS_TB_TZ_1)UIPackage.CreateObject("global", "Btn_HS_TB_TZ_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_anniu_huanganniu = (GImage)GetChildAt(0);
			// Throws InvalidCastException if child 1 is not a UI_anniu_WZ_TB.
			m_Com = (UI_anniu_WZ_TB)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
