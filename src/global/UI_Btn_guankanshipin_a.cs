/*
 * Button "Btn_guankanshipin_a", which matches UI_Btn_guankanshipin except that its nested child is
 * a UI_anniu_guankanshipin_3.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_guankanshipin_a : GButton
	{
		public const string URL = "ui://2ubyok8omwxa91";

		public Controller c_button;
		public UI_anniu_guankanshipin_3 m_Btn_anniu;

		public UI_Btn_guankanshipin_a()
		{
		}

		public static UI_Btn_guankanshipin_a CreateInstance()
		{
			return (UI_Btn_guankanshipin_a)UIPackage.CreateObject("global", "Btn_guankanshipin_a");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// The child at index 0 must be of the cast type, or InvalidCastException is thrown.
			m_Btn_anniu = (UI_anniu_guankanshipin_3)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
