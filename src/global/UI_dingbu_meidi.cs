/*
 * Binds package item dingbu_meidi, with UI_BJ_daojushuliang children at 1 and 2, a UI_Btn_guanbi
 * at 3 and another UI_BJ_daojushuliang at 4. Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_dingbu_meidi : GComponent
    {
		public const string URL = "ui://2ubyok8orxg24n";

		public UI_BJ_daojushuliang m_BJ_daojushuru1;
		public UI_BJ_daojushuliang m_BJ_daojushuru;
		public UI_Btn_guanbi m_Btn_guanbi;
		public UI_BJ_daojushuliang m_BJ_xinhuobi;

		public UI_dingbu_meidi()
		{
		}

		public static UI_dingbu_meidi CreateInstance()
		{
			return (UI_dingbu_meidi)UIPackage.CreateObject("global", "dingbu_meidi");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 stays unbound here, and unlike in dingbu, the UI_Btn_guanbi sits at index 3,
			// before m_BJ_xinhuobi.
			m_BJ_daojushuru1 = (UI_BJ_daojushuliang)GetChildAt(1);
			m_BJ_daojushuru = (UI_BJ_daojushuliang)GetChildAt(2);
			m_Btn_guanbi = (UI_Btn_guanbi)GetChildAt(3);
			m_BJ_xinhuobi = (UI_BJ_daojushuliang)GetChildAt(4);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
