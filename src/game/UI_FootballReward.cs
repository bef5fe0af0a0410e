/*
 * Wraps the FootballReward component: a GGraph background at child 0 and three UI_BJ_icon children
 * at 1 to 3, cached by ConstructFromXML after base construction. It has no transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_FootballReward : GComponent
	{
		public const string URL = "ui://8y1sjbkpo82nap";

		public GGraph m_bg;
		public UI_BJ_icon m_BalllReward1;
		public UI_BJ_icon m_BalllReward2;
		public UI_BJ_icon m_BalllReward3;


        public UI_FootballReward()
		{
        }

		public static UI_FootballReward CreateInstance()
		{
            return (UI_FootballReward)UIPackage.CreateObject("game", "FootballReward");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_bg = (GGraph)GetChildAt(0);
            // Children are read in order from 1 to 3 with no gaps, so the package layout must keep
            // exactly this order.
            m_BalllReward1 = (UI_BJ_icon)GetChildAt(1);
            m_BalllReward2 = (UI_BJ_icon)GetChildAt(2);
            m_BalllReward3 = (UI_BJ_icon)GetChildAt(3);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
