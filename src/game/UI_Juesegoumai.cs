/*
 * Binds the UI_goumaijuese child at index 1 of the Juesegoumai component, together with its t_In
 * and t_OUT transitions. Dispose unregisters from the default NotificationCenter.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Juesegoumai : GComponent
	{
		public const string URL = "ui://8y1sjbkpera36s";

		public UI_goumaijuese m_Com_juesegoumai;
		public Transition t_In;
		public Transition t_OUT;

		public static UI_Juesegoumai CreateInstance()
		{
			return (UI_Juesegoumai)UIPackage.CreateObject("game", "Juesegoumai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Com_juesegoumai = (UI_goumaijuese)GetChildAt(1);
			// This field is named t_In, not t_IN as on the other panels.
			t_In = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
