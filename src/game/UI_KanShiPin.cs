/*
 * Maps the six children of the KanShiPin component, in display order 0 to 5, onto typed fields:
 * two images, a text field, a UI_Btn_guanbi, a GLoader and a UI_Btn_guankanshipin.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_KanShiPin : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65t";

		public GImage m_tanchuang;
		public GImage m_guang;
		public GTextField m_Text;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public GLoader m_icon;
		public @global.UI_Btn_guankanshipin m_Btn_guankashipin;

		public static UI_KanShiPin CreateInstance()
		{
			return (UI_KanShiPin)UIPackage.CreateObject("game", "KanShiPin");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tanchuang = (GImage)GetChildAt(0);
			m_guang = (GImage)GetChildAt(1);
			m_Text = (GTextField)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			// m_icon is a GLoader, so the picture it shows can be changed at runtime by assigning
			// its url.
			m_icon = (GLoader)GetChildAt(4);
			m_Btn_guankashipin = (@global.UI_Btn_guankanshipin)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
