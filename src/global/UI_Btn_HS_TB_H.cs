/*
 * Wraps the "Btn_HS_TB_H" button and binds only its first controller after FairyGUI builds it from
 * the "global" package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_H : GButton
	{
		public const string URL = "ui://2ubyok8ohm0440";

		public Controller c_button;

		public UI_Btn_HS_TB_H()
		{
		}

		public static UI_Btn_HS_TB_H CreateInstance()
		{
			return (UI_Btn_HS_TB_H)UIPackage.CreateObject("global", "Btn_HS_TB_H");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// c_button stays null until this override has run.
			c_button = GetControllerAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
