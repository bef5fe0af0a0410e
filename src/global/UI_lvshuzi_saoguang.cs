/*
 * Binds package item lvshuzi_saoguang, with a text field at child 0 and its first transition.
 * Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_lvshuzi_saoguang : GComponent
    {
		public const string URL = "ui://2ubyok8ot4tb4h";

		public GTextField m_shuzi;
		public Transition t_Blink;

		public UI_lvshuzi_saoguang()
		{
		}

		public static UI_lvshuzi_saoguang CreateInstance()
		{
			return (UI_lvshuzi_saoguang)UIPackage.CreateObject("global", "lvshuzi_saoguang");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The base call builds the children from XML, so fetching them before it would find
			// none.
			m_shuzi = (GTextField)GetChildAt(0);
			t_Blink = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
