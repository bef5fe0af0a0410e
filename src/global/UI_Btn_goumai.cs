/*
 * Button "Btn_goumai" that binds only its first controller and has no typed child fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_goumai : GButton
	{
		public const string URL = "ui://2ubyok8oxzq93e";

		public Controller c_button;

		public UI_Btn_goumai()
		{
		}

		public static UI_Btn_goumai CreateInstance()
		{
			// Each call builds a new instance from the "global" package.
			return (UI_Btn_goumai)UIPackage.CreateObject("global", "Btn_goumai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
