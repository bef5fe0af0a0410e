/*
 * Binds the single GGraph child of Player3DCom as m_role. CreateInstance builds the component, and
 * Dispose unregisters it from the default NotificationCenter.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Player3DCom : GComponent
	{
		public const string URL = "ui://8y1sjbkpd9yc65";

		public GGraph m_role;

		public static UI_Player3DCom CreateInstance()
		{
			return (UI_Player3DCom)UIPackage.CreateObject("game", "Player3DCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_role = (GGraph)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
