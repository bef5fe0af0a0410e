/*
 * Wraps the GameSettingUI overlay, which holds a UI_SheZhi at child 1 plus t_IN and t_OUT
 * transitions, all bound by index once base construction has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_GameSettingUI : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qq";


		public Transition t_IN;
		public Transition t_OUT;
		
		
		public UI_SheZhi m_shezhi;

		public UI_GameSettingUI()
		{
        }

		public static UI_GameSettingUI CreateInstance()
		{
            return (UI_GameSettingUI)UIPackage.CreateObject("game", "GameSettingUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Child 0 gets no field, and m_shezhi must stay at index 1 for this cast to hold.
            m_shezhi = (UI_SheZhi)GetChildAt(1);

            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
