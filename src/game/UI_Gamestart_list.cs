/*
 * Wraps the Gamestart_list component, which has no transitions. A UI_Btn_goumai_3, a UI_BJ_icon_3
 * and a UI_Btn_HS_DAN_1 are bound from children 1 to 3 after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_Gamestart_list : GComponent
	{
		public const string URL = "ui://8y1sjbkpnzgu6t";


		public UI_Btn_goumai_3 m_Btn_goumai;
		public UI_BJ_icon_3 m_icon;
		public UI_Btn_HS_DAN_1 m_Btn_my;


        public UI_Gamestart_list()
		{
        }

		public static UI_Gamestart_list CreateInstance()
		{
            return (UI_Gamestart_list)UIPackage.CreateObject("game", "Gamestart_list");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Child 0 is skipped, and a cast failure here stops the other two fields from being
            // set.
            m_Btn_goumai = (UI_Btn_goumai_3)GetChildAt(1);
            m_icon = (UI_BJ_icon_3)GetChildAt(2);
            m_Btn_my = (UI_Btn_HS_DAN_1)GetChildAt(3);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
