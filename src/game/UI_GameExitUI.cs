/*
 * Wraps the GameExitUI overlay: child 1 is cached as a UI_zanting, child 0 is left unbound, and
 * transitions 0 and 1 become t_IN and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_GameExitUI : GComponent
	{
		public const string URL = "ui://8y1sjbkpqynp6l";


		public Transition t_IN;
		public Transition t_OUT;

		public UI_zanting m_tanchaung;


        public UI_GameExitUI()
		{
        }

		public static UI_GameExitUI CreateInstance()
		{
            return (UI_GameExitUI)UIPackage.CreateObject("game", "GameExitUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // UI_GamePauseUI binds the same UI_zanting type at the same index.
            m_tanchaung = (UI_zanting)GetChildAt(1);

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
