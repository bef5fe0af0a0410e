/*
 * Binds package item anniu_WZ_TB_xiao, with child 0 as a loader and children 1 and 2 as text
 * fields. Dispose unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_WZ_TB_xiao : GComponent
    {
		public const string URL = "ui://2ubyok8obvqq42";

		public GLoader m_icon;
		public GTextField m_title;
		public GTextField m_dakai;

		public UI_anniu_WZ_TB_xiao()
		{
		}

		public static UI_anniu_WZ_TB_xiao CreateInstance()
		{
			return (UI_anniu_WZ_TB_xiao)UIPackage.CreateObject("global", "anniu_WZ_TB_xiao");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
			// The item needs at least three children, with a text field at index 2, or this cast
			// fails.
			m_dakai = (GTextField)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
