/*
 * Component "Btn_HS_TB_TZ_egg" holding two images and a UI_anniu_WZ_TB_xiao at child indexes 0 to
 * 2. UI_Btn_HS_TB_WZ_EGG casts its own first child to this type.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_TZ_egg : GComponent
	{
		public const string URL = "ui://2ubyok8ot4177z";

		public GImage m_anniu;
		public GImage m_Text_lijidakai;
		public UI_anniu_WZ_TB_xiao m_Com;

		public UI_Btn_HS_TB_TZ_egg()
		{
		}

		public static UI_Btn_HS_TB_TZ_egg CreateInstance()
		{
			return (UI_Btn_HS_TB_TZ_egg)UIPackage.CreateObject("global", "Btn_HS_TB_TZ_egg");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes must match the package's child order, and a mismatched type makes the cast
			// throw.
			m_anniu = (GImage)GetChildAt(0);
			m_Text_lijidakai = (GImage)GetChildAt(1);
			m_Com = (UI_anniu_WZ_TB_xiao)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
