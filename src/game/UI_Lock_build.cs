/*
 * Exposes nine named children of the Lock_build component: an image, a GLoader, title and message
 * text fields, UI_Btn_wangyou and UI_Btn_wangzuo buttons, buy and close buttons, and a final
 * image. It defines no transitions, and Dispose unregisters the component from the default
 * NotificationCenter.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Lock_build : GComponent
	{
		public const string URL = "ui://8y1sjbkptwvi70";

		public GImage m_img_jianzhu;
		public GLoader m_Img_build;
		public GTextField m_Txt_title;
		public @global.UI_Btn_wangyou m_Btn_right;
		public @global.UI_Btn_wangzuo m_Btn_left;
		public GTextField m_Txt_mess;
		public @global.UI_Btn_goumai_3 m_Btn_buy;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GImage m_Img_jiesuo;

		public static UI_Lock_build CreateInstance()
		{
			return (UI_Lock_build)UIPackage.CreateObject("game", "Lock_build");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_img_jianzhu = (GImage)GetChildAt(0);
			m_Img_build = (GLoader)GetChildAt(1);
			// Children 2 and 3 are skipped, so every later index is two above the field's place in
			// this list.
			m_Txt_title = (GTextField)GetChildAt(4);
			m_Btn_right = (@global.UI_Btn_wangyou)GetChildAt(5);
			m_Btn_left = (@global.UI_Btn_wangzuo)GetChildAt(6);
			m_Txt_mess = (GTextField)GetChildAt(7);
			m_Btn_buy = (@global.UI_Btn_goumai_3)GetChildAt(8);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(9);
			m_Img_jiesuo = (GImage)GetChildAt(10);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
