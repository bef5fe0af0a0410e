/*
 * Binds package item global_tanchuang, with a rich text field at child 2, a UI_Btn_guanbi at 3, a
 * UI_Btn_HS_DAN at 4 and a text field at 5. Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_global_tanchuang : GComponent
    {
		public const string URL = "ui://2ubyok8oon394x";

		public GRichTextField m_Text;
		public UI_Btn_guanbi m_Btn_close;
		public UI_Btn_HS_DAN m_Btn_enter;
		public GTextField m_Text_1;

		public UI_global_tanchuang()
		{
		}

		public static UI_global_tanchuang CreateInstance()
		{
			return (UI_global_tanchuang)UIPackage.CreateObject("global", "global_tanchuang");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 stay unbound, yet the item needs at least six children.
			m_Text = (GRichTextField)GetChildAt(2);
			m_Btn_close = (UI_Btn_guanbi)GetChildAt(3);
			m_Btn_enter = (UI_Btn_HS_DAN)GetChildAt(4);
			m_Text_1 = (GTextField)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
