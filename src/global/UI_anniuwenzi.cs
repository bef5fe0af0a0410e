/*
 * Binds package item anniuwenzi and exposes its text field at child 0. It unregisters from
 * NotificationCenter when disposed.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniuwenzi : GComponent
    {
		public const string URL = "ui://2ubyok8ojtsa4f";

		public GTextField m_Text;

		public UI_anniuwenzi()
		{
		}

		public static UI_anniuwenzi CreateInstance()
		{
			return (UI_anniuwenzi)UIPackage.CreateObject("global", "anniuwenzi");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The cast throws unless child 0 is a text field.
			m_Text = (GTextField)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
