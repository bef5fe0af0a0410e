/*
 * Wraps the GameRefocusUI overlay. ConstructFromXML binds child 1 as a UI_refocus_dialog and
 * transitions 0 and 1 as t_IN and t_OUT, leaving child 0 without a field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_GameRefocusUI : GComponent
	{
		public const string URL = "ui://8y1sjbkpoqdia3";


		public Transition t_IN;
		public Transition t_OUT;

		public UI_refocus_dialog m_dialog;


        public UI_GameRefocusUI()
		{
        }

		public static UI_GameRefocusUI CreateInstance()
		{
            return (UI_GameRefocusUI)UIPackage.CreateObject("game", "GameRefocusUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // If child 1 is not a UI_refocus_dialog, the cast throws and t_IN and t_OUT are never
            // assigned.
            m_dialog = (UI_refocus_dialog)GetChildAt(1);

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
