/*
 * Binds package item jiangbei as a GButton and exposes its first controller and the loader at
 * child 2. Dispose unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_jiangbei : GButton
    {
		public const string URL = "ui://2ubyok8ow1o82e";

		public Controller c_button;
		public GLoader m_icon;

		public UI_jiangbei()
		{
		}

		public static UI_jiangbei CreateInstance()
		{
			return (UI_jiangbei)UIPackage.CreateObject("global", "jiangbei");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Children 0 and 1 stay unbound. Controllers are indexed separately from children.
			m_icon = (GLoader)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
