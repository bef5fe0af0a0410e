/*
 * Component "Btn_zouguang" with no bound controllers, children or transitions. It adds only
 * creation by name and observer removal on dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_zouguang : GComponent
	{
		public const string URL = "ui://2ubyok8oorth90";

		public UI_Btn_zouguang()
		{
		}

		public static UI_Btn_zouguang CreateInstance()
		{
			return (UI_Btn_zouguang)UIPackage.CreateObject("global", "Btn_zouguang");
		}

		public override void ConstructFromXML(XML xml)
		{
			// No members are bound after base construction.
			base.ConstructFromXML(xml);

		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
