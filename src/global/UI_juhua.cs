/*
 * Binds package item juhua, with an image at child 0 and transitions 0 and 1. Dispose unregisters
 * from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_juhua : GComponent
    {
		public const string URL = "ui://2ubyok8odfsa8p";

		public GImage m_zhong;
		public Transition t_beifen;
		public Transition t_ani_start;

		public UI_juhua()
		{
		}

		public static UI_juhua CreateInstance()
		{
			return (UI_juhua)UIPackage.CreateObject("global", "juhua");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_zhong = (GImage)GetChildAt(0);
			// Transitions are indexed separately from children, in the order the item defines
			// them.
			t_beifen = GetTransitionAt(0);
			t_ani_start = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
