/*
 * Wraps the HelpMeUI overlay. ConstructFromXML binds child 1 as a UI_jiujiuwo and transitions 0
 * and 1 as t_IN and t_OUT, leaving child 0 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_HelpMeUI : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qp";


		public Transition t_IN;
		public Transition t_OUT;

		public UI_jiujiuwo m_com;


        public UI_HelpMeUI()
		{
        }

		public static UI_HelpMeUI CreateInstance()
		{
            return (UI_HelpMeUI)UIPackage.CreateObject("game", "HelpMeUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_com = (UI_jiujiuwo)GetChildAt(1);

            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

		

        public override void Dispose()
        {
            // Removes this component as an observer from the shared NotificationCenter before
            // base.Dispose tears it down.
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
