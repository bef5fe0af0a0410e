/*
 * Button "Btn_guanbi" wrapping a controller and a single image child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_guanbi : GButton
	{
		public const string URL = "ui://2ubyok8otwy432";

		public Controller c_button;
		public GImage m_guanbi;

		public UI_Btn_guanbi()
		{
		}

		public static UI_Btn_guanbi CreateInstance()
		{
			return (UI_Btn_guanbi)UIPackage.CreateObject("global", "Btn_guanbi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Base construction runs first so the controller and children exist for lookup by
			// index.
			c_button = GetControllerAt(0);
			m_guanbi = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
