/*
 * Wraps the EggUI_Open panel: five consecutive children, four of them GGraph shapes, and two
 * transitions, all cached by index in ConstructFromXML after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_EggUI_Open : GComponent
	{
		public const string URL = "ui://8y1sjbkpphjo89";


		public Transition t_Open;
		public Transition t_Ani_Entry;

		public GGraph m_bg;
		public GGraph m_baoxianxiang;
		public UI_xiaotanchuang m_xiaotanchuang;
		public GGraph m_Btn_continue;
		public GGraph m_mask;


        public UI_EggUI_Open()
		{
        }

		public static UI_EggUI_Open CreateInstance()
		{
            return (UI_EggUI_Open)UIPackage.CreateObject("game", "EggUI_Open");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_bg = (GGraph)GetChildAt(0);
            m_baoxianxiang = (GGraph)GetChildAt(1);
            m_xiaotanchuang = (UI_xiaotanchuang)GetChildAt(2);
            // m_Btn_continue is typed as a GGraph, not a GButton, so it carries no button
            // controller.
            m_Btn_continue = (GGraph)GetChildAt(3);
            m_mask = (GGraph)GetChildAt(4);

            // t_Open is transition 0 and t_Ani_Entry is transition 1.
            t_Open = GetTransitionAt(0);
            t_Ani_Entry = GetTransitionAt(1);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
