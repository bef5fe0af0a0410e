/*
 * Button "Btn_goumaijuese" whose controller and first child image are bound during XML
 * construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_goumaijuese : GButton
	{
		public const string URL = "ui://2ubyok8olkpv6d";

		public Controller c_button;
		public GImage m_annniu_goumaijuese;

		public UI_Btn_goumaijuese()
		{
		}

		public static UI_Btn_goumaijuese CreateInstance()
		{
			return (UI_Btn_goumaijuese)UIPackage.CreateObject("global", "Btn_goumaijuese");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_annniu_goumaijuese = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			// The observer removal runs before base.Dispose, while the button is still intact.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
