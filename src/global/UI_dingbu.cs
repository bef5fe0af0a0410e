/*
 * Binds package item dingbu, with an image at child 0, three UI_BJ_daojushuliang children at 1 to
 * 3 and a UI_Btn_guanbi at 4. Each is cast by position after the base class builds them, and
 * Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_dingbu : GComponent
    {
		public const string URL = "ui://2ubyok8oqdwp4l";

		public GImage m_ding;
		public UI_BJ_daojushuliang m_BJ_daojushuru1;
		public UI_BJ_daojushuliang m_BJ_daojushuru;
		public UI_BJ_daojushuliang m_BJ_xinhuobi;
		public UI_Btn_guanbi m_Btn_guanbi;

		public UI_dingbu()
		{
		}

		public static UI_dingbu CreateInstance()
		{
			return (UI_dingbu)UIPackage.CreateObject("global", "dingbu");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_ding = (GImage)GetChildAt(0);
			// The field names don't follow index order: m_BJ_daojushuru1 is child 1 and
			// m_BJ_daojushuru is child 2.
			m_BJ_daojushuru1 = (UI_BJ_daojushuliang)GetChildAt(1);
			m_BJ_daojushuru = (UI_BJ_daojushuliang)GetChildAt(2);
			m_BJ_xinhuobi = (UI_BJ_daojushuliang)GetChildAt(3);
			m_Btn_guanbi = (UI_Btn_guanbi)GetChildAt(4);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
