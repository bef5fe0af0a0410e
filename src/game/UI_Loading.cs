/*
 * Binds the Loading component's images, its UI_jindutiao, two text fields, a UI_Btn_HS_DAN_2
 * button and the t_XIN transition once ConstructFromXML runs. CreateInstance builds it from the
 * "game" package, and Dispose unregisters it from the default NotificationCenter before base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Loading : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qi";

		public GImage m_cover_image;
		public GImage m_cover_android;
		public GImage m_iosLogo;
		public UI_jindutiao m_jindutiao;
		public GTextField m_Text_baifenbi;
		public @global.UI_Btn_HS_DAN_2 m_Btn_kaishiyouxi;
		public GTextField m_Text_banhao;
		public GImage m_androidLogo;
		public Transition t_XIN;

		public static UI_Loading CreateInstance()
		{
			return (UI_Loading)UIPackage.CreateObject("game", "Loading");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_cover_image = (GImage)GetChildAt(0);
			m_cover_android = (GImage)GetChildAt(1);
			m_iosLogo = (GImage)GetChildAt(2);
			// Children 3 and 6 have no field, so m_jindutiao is child 4 and m_Btn_kaishiyouxi is
			// child 7.
			m_jindutiao = (UI_jindutiao)GetChildAt(4);
			m_Text_baifenbi = (GTextField)GetChildAt(5);
			m_Btn_kaishiyouxi = (@global.UI_Btn_HS_DAN_2)GetChildAt(7);
			m_Text_banhao = (GTextField)GetChildAt(8);
			m_androidLogo = (GImage)GetChildAt(9);
			t_XIN = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
