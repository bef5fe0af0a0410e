/*
 * Binds package item anniu_guankanshipin_1, with child 0 as a loader and child 1 as a text field.
 * Dispose unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_guankanshipin_1 : GComponent
    {
		public const string URL = "ui://2ubyok8oeq7o4b";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_guankanshipin_1()
		{
		}

		public static UI_anniu_guankanshipin_1 CreateInstance()
		{
			// Creating the object through the package lets the base class run ConstructFromXML,
			// which fills the fields below.
			return (UI_anniu_guankanshipin_1)UIPackage.CreateObject("global", "anniu_guankanshipin_1");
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
