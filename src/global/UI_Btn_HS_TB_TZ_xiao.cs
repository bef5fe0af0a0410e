/*
 * Component "Btn_HS_TB_TZ_xiao" whose four children are bound in order to fields: an image, a lock
 * text field, a second image and a UI_anniu_WZ_TB_EGG.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_TZ_xiao : GComponent
	{
		public const string URL = "ui://2ubyok8obvqq41";

		public GImage m_anniu;
		public GTextField m_lockText;
		public GImage m_green;
		/// <summary>
		/// Like the other fields, this is null until ConstructFromXML has run.
		/// </summary>
		public UI_anniu_WZ_TB_EGG m_Com;

		public UI_Btn_HS_TB_TZ_xiao()
		{
		}

		public static UI_Btn_HS_TB_TZ_xiao CreateInstance()
		{
			return (UI_Btn_HS_TB_TZ_xiao)UIPackage.CreateObject("global", "Btn_HS_TB_TZ_xiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_anniu = (GImage)GetChildAt(0);
			m_lockText = (GTextField)GetChildAt(1);
			m_green = (GImage)GetChildAt(2);
			m_Com = (UI_anniu_WZ_TB_EGG)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
