/*
 * Binds package item xiao_dbl, with an image at child 0, a text field at 1 and an image at 2.
 * Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_xiao_dbl : GComponent
    {
		public const string URL = "ui://2ubyok8oeegr6m";

		public GImage m_BJ_ditu;
		public GTextField m_Text_fenshu;
		public GImage m_shuzi;

		public UI_xiao_dbl()
		{
		}

		public static UI_xiao_dbl CreateInstance()
		{
			return (UI_xiao_dbl)UIPackage.CreateObject("global", "xiao_dbl");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_BJ_ditu = (GImage)GetChildAt(0);
			m_Text_fenshu = (GTextField)GetChildAt(1);
			// m_shuzi is cast as an image, not a text field.
			m_shuzi = (GImage)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
