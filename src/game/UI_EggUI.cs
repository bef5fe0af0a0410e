/*
 * Wraps the EggUI screen, which has nine typed children and five transitions. ConstructFromXML
 * runs base construction first, then resolves each field by child or transition index, and
 * children 1 and 5 get no field. Dispose unregisters from the shared NotificationCenter before the
 * base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_EggUI : GComponent
	{
		public const string URL = "ui://8y1sjbkpeegr79";


		public Transition t_IN;
		public Transition t_OUT;
		public Transition t_Teach_Instant_Open;
		public Transition t_Teach_buy_Egg_shake;
		public Transition t_XIN;

		public GGraph m_teach_keep;
		public UI_tandandan m_Com_niudanji;
		public UI_Btn_egg_1 m_Btn_daojishi;
		public UI_Btn_egg_2 m_Btn_lijidakai1;
		public GTextField m_Text_freeTime;
		public GGroup m_shijian_free;
		public UI_Egg_Down_Panel m_com_down_panel;
		public UI_dingbu_meidi m_Com_top;
		public GGraph m_mask;


        public UI_EggUI()
		{
        }

		public static UI_EggUI CreateInstance()
		{
            return (UI_EggUI)UIPackage.CreateObject("game", "EggUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // m_teach_keep at 0 and m_mask at 10 are GGraph shapes; every cast here throws if the
            // package's child order changes.
            m_teach_keep = (GGraph)GetChildAt(0);
            m_Com_niudanji = (UI_tandandan)GetChildAt(2);
            m_Btn_daojishi = (UI_Btn_egg_1)GetChildAt(3);
            m_Btn_lijidakai1 = (UI_Btn_egg_2)GetChildAt(4);
            m_Text_freeTime = (GTextField)GetChildAt(6);
            m_shijian_free = (GGroup)GetChildAt(7);
            m_com_down_panel = (UI_Egg_Down_Panel)GetChildAt(8);
            m_Com_top = (UI_dingbu_meidi)GetChildAt(9);
            m_mask = (GGraph)GetChildAt(10);

            // Transition indices 0 to 4 follow the authored list, with t_XIN last.
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
            t_Teach_Instant_Open = GetTransitionAt(2);
            t_Teach_buy_Egg_shake = GetTransitionAt(3);
            t_XIN = GetTransitionAt(4);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
