/*
 * Button "Btn_egg_2" exposing its controller, its first child image and one transition.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_egg_2 : GButton
	{
		public const string URL = "ui://2ubyok8ot4177x";

		public Controller c_button;
		public GImage m_anniu_niudanji;
		public Transition t_tishi;

		public UI_Btn_egg_2()
		{
		}

		public static UI_Btn_egg_2 CreateInstance()
		{
			return (UI_Btn_egg_2)UIPackage.CreateObject("global", "Btn_egg_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_anniu_niudanji = (GImage)GetChildAt(0);
			// The transition at index 2 is bound, while indexes 0 and 1 are left without fields.
			t_tishi = GetTransitionAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

	}
}
