/*
 * Wraps the CoverUI screen: after base construction, ConstructFromXML maps eight of its children
 * and one transition to typed fields by position. Children 3 and 6 are left without fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_CoverUI : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qh";


		public Transition t_XIN;

		public GImage m_cover_image;
		public GImage m_cover_android;
		public GImage m_iosLogo;
		public UI_jindutiao m_jindutiao;
		public GTextField m_Text_baifenbi;
		public UI_Btn_HS_DAN_2 m_Btn_kaishiyouxi;
		public GImage m_androidLogo;
		public GTextField m_Text_banhao;


        public UI_CoverUI()
		{
        }

		public static UI_CoverUI CreateInstance()
		{
            return (UI_CoverUI)UIPackage.CreateObject("game", "CoverUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_cover_image = (GImage)GetChildAt(0);
            m_cover_android = (GImage)GetChildAt(1);
            m_iosLogo = (GImage)GetChildAt(2);
            // The indices skip 3 and 6, so inserting or removing a child before index 9 shifts the
            // later lookups and can make the casts throw.
            m_jindutiao = (UI_jindutiao)GetChildAt(4);
            m_Text_baifenbi = (GTextField)GetChildAt(5);
            m_Btn_kaishiyouxi = (UI_Btn_HS_DAN_2)GetChildAt(7);
            m_androidLogo = (GImage)GetChildAt(8);
            m_Text_banhao = (GTextField)GetChildAt(9);

            // t_XIN is transition 0, the only one fetched.
            t_XIN = GetTransitionAt(0);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
