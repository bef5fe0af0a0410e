/*
 * Wraps the Gamechengzhanglibao overlay. ConstructFromXML binds child 1 as a UI_chengzhangli and
 * transitions 0 and 1 as t_IN and t_OUT, and child 0 is left without a field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Gamechengzhanglibao : GComponent
	{
		public const string URL = "ui://8y1sjbkptwvi6z";

		public Transition t_IN;
		public Transition t_OUT;

		/// <summary>
		/// Like every field here, this is null until ConstructFromXML runs, since the constructor
		/// assigns nothing.
		/// </summary>
		public UI_chengzhangli m_Com_chengzhang;

        public UI_Gamechengzhanglibao()
		{
        }

		public static UI_Gamechengzhanglibao CreateInstance()
		{
            return (UI_Gamechengzhanglibao)UIPackage.CreateObject("game", "Gamechengzhanglibao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_Com_chengzhang = (UI_chengzhangli)GetChildAt(1);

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
