/*
 * Wraps the Btn_zanting button, which has one image child and a controller; the fields stay null
 * until ConstructFromXML runs after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Btn_zanting : GButton
	{
		public const string URL = "ui://8y1sjbkpw1o82r";

		public Controller c_button;
		public GImage m_anniu;
		

		public UI_Btn_zanting()
		{
        }

		public static UI_Btn_zanting CreateInstance()
		{
			return (UI_Btn_zanting)UIPackage.CreateObject("game", "Btn_zanting");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Index 0 is taken as the button's controller, so a button authored without any
            // controller makes this lookup throw.
            c_button = GetControllerAt(0);
            m_anniu = (GImage)GetChildAt(0);
        }
		


        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
