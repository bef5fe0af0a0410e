/*
 * Button "Btn_removeAd" exposing its controller and two text fields taken from child indexes 1 and
 * 3.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_removeAd : GButton
	{
		public const string URL = "ui://2ubyok8omwxa94";

		public Controller c_button;
		public GTextField m_Text_zhi;
		public GTextField m_Text_zhi2;

		public UI_Btn_removeAd()
		{
		}

		public static UI_Btn_removeAd CreateInstance()
		{
			return (UI_Btn_removeAd)UIPackage.CreateObject("global", "Btn_removeAd");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_Text_zhi = (GTextField)GetChildAt(1);
			// Children 0 and 2 have no fields. Both casts throw if indexes 1 and 3 do not hold
			// text fields.
			m_Text_zhi2 = (GTextField)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
