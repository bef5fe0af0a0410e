/*
 * Maps the SheZhi component's rich-text field, close button, GList and three UI_Btn_HS_DAN_2
 * buttons to fields. Children 0 and 1 are not bound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_SheZhi : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65r";

		public GRichTextField m_Txet;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GList m_list;
		public @global.UI_Btn_HS_DAN_2 m_Btn_kaifashang;
		public @global.UI_Btn_HS_DAN_2 m_Btn_bangzhuxinxi;
		public @global.UI_Btn_HS_DAN_2 m_Btn_DuiHuan;

		public static UI_SheZhi CreateInstance()
		{
			return (UI_SheZhi)UIPackage.CreateObject("game", "SheZhi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Txet = (GRichTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			m_list = (GList)GetChildAt(4);
			// All three buttons share one type, so indices 5, 6 and 7 alone decide which field
			// gets which button.
			m_Btn_kaifashang = (@global.UI_Btn_HS_DAN_2)GetChildAt(5);
			m_Btn_bangzhuxinxi = (@global.UI_Btn_HS_DAN_2)GetChildAt(6);
			m_Btn_DuiHuan = (@global.UI_Btn_HS_DAN_2)GetChildAt(7);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
