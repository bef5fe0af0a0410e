/*
 * Binds package item anniu_WZ_TB, with child 0 as a loader and child 1 as a text field. Dispose
 * unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_WZ_TB : GComponent
    {
		public const string URL = "ui://2ubyok8oenuq3s";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_WZ_TB()
		{
		}

		public static UI_anniu_WZ_TB CreateInstance()
		{
			// The cast throws if the package maps this item to a different class.
			return (UI_anniu_WZ_TB)UIPackage.CreateObject("global", "anniu_WZ_TB");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
