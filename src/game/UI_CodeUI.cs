/*
 * Wraps the CodeUI panel with entry and exit transitions. ConstructFromXML skips child 0, which
 * has no field, and caches children 1 and 2 plus transitions 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_CodeUI : GComponent
	{
		public const string URL = "ui://8y1sjbkpnz43ak";


		public Transition t_IN;
		public Transition t_OUT;

		public UI_duimianma m_DuiHuanMa;
		public GTextField m_title;


        public UI_CodeUI()
		{
        }

		public static UI_CodeUI CreateInstance()
		{
            return (UI_CodeUI)UIPackage.CreateObject("game", "CodeUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_DuiHuanMa = (UI_duimianma)GetChildAt(1);
            m_title = (GTextField)GetChildAt(2);

            // Transitions are fetched by index, so t_IN and t_OUT depend on their authored order.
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
