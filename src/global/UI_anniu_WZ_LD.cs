/*
 * Binds package item anniu_WZ_LD, with child 0 as a loader and child 1 as a text field. Dispose
 * unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_WZ_LD : GComponent
    {
		public const string URL = "ui://2ubyok8okczr81";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_WZ_LD()
		{
		}

		public static UI_anniu_WZ_LD CreateInstance()
		{
			return (UI_anniu_WZ_LD)UIPackage.CreateObject("global", "anniu_WZ_LD");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// The children exist only after this call, so the index lookups must come after it.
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
