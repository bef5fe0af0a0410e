/*
 * Wraps the package item GlobalTextPopupMessage from the "global" package. Once the base class
 * builds it from XML, it maps the item's second child and its first two transitions to fields, and
 * it unregisters from NotificationCenter when disposed.
 */
namespace @global
{
    using FairyGUI;

    public class UI_GlobalTextPopupMessage : GComponent
    {
		public const string URL = "ui://2ubyok8oon394w";

		public UI_global_tanchuang m_shezhi;
		public Transition t_IN;
		public Transition t_OUT;

		public UI_GlobalTextPopupMessage()
		{
		}

		public static UI_GlobalTextPopupMessage CreateInstance()
		{
			return (UI_GlobalTextPopupMessage)UIPackage.CreateObject("global", "GlobalTextPopupMessage");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 stays unbound, so this field maps to child 1.
			m_shezhi = (UI_global_tanchuang)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
