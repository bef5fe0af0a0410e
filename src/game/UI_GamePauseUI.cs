/*
 * Wraps the GamePauseUI overlay with the same layout as UI_GameExitUI: a UI_zanting at child 1,
 * with the in and out transitions at indices 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_GamePauseUI : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qm";


		public Transition t_IN;
		public Transition t_OUT;

		public UI_zanting m_tanchaung;


        public UI_GamePauseUI()
		{
        }

		public static UI_GamePauseUI CreateInstance()
		{
            return (UI_GamePauseUI)UIPackage.CreateObject("game", "GamePauseUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_tanchaung = (UI_zanting)GetChildAt(1);

            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

		

        public override void Dispose()
        {
            // Observer removal runs before base.Dispose disposes the children and transitions.
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
