/*
 * Binds package item lvshuzi, with text fields at children 0 and 1, a nested UI_lvshuzi_saoguang
 * at 2 and a graph at 3, plus two transitions. Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_lvshuzi : GComponent
    {
		public const string URL = "ui://2ubyok8oq2l14g";

		public GTextField m_shuzi;
		public GTextField m_shuziBaise;
		public UI_lvshuzi_saoguang m_blink;
		public GGraph m_particle;
		public Transition t_IN;
		public Transition t_suoduan;

		public UI_lvshuzi()
		{
		}

		public static UI_lvshuzi CreateInstance()
		{
			return (UI_lvshuzi)UIPackage.CreateObject("global", "lvshuzi");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_shuzi = (GTextField)GetChildAt(0);
			m_shuziBaise = (GTextField)GetChildAt(1);
			// The nested component is cast to its own binding class, whose fields were bound while
			// the base call built it.
			m_blink = (UI_lvshuzi_saoguang)GetChildAt(2);
			m_particle = (GGraph)GetChildAt(3);
			t_IN = GetTransitionAt(0);
			t_suoduan = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
