/*
 * Wraps the GouMai screen: a GList at child 2, then a UI_dingbu, a UI_Btn_HS_DAN_1 and a
 * UI_Btn_removeAd at 3 to 5, plus t_IN and t_XIN transitions, all bound by index after base
 * construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_GouMai : GComponent
	{
		public const string URL = "ui://8y1sjbkpjtsa5k";


		public Transition t_IN;
		public Transition t_XIN;

		public GList m_List;
		public UI_dingbu m_ding;
		public UI_Btn_HS_DAN_1 m_Btn_huifugoumai;
		public UI_Btn_removeAd m_btnRemoveAd;


        public UI_GouMai()
		{
        }

		public static UI_GouMai CreateInstance()
		{
            return (UI_GouMai)UIPackage.CreateObject("game", "GouMai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Children 0 and 1 have no field, so the list is the first bound child.
            m_List = (GList)GetChildAt(2);
            m_ding = (UI_dingbu)GetChildAt(3);
            m_Btn_huifugoumai = (UI_Btn_HS_DAN_1)GetChildAt(4);
            m_btnRemoveAd = (UI_Btn_removeAd)GetChildAt(5);

            // This screen has t_XIN at index 1 and no t_OUT.
            t_IN = GetTransitionAt(0);
            t_XIN = GetTransitionAt(1);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
