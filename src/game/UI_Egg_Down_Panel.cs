/*
 * Wraps the Egg_Down_Panel component that UI_EggUI holds as child 8 (m_com_down_panel).
 * ConstructFromXML calls base construction, then maps sixteen children and five transitions to
 * fields by position, while children 0, 4 and 10 have no field. Dispose unregisters from the
 * NotificationCenter before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_Egg_Down_Panel : GComponent
	{
		public const string URL = "ui://8y1sjbkpv22wa1";


		public Transition t_Teach_lijidakai_shake;
		public Transition t_Teach_normal_free_shake;
		public Transition t_ThreeEggMove;
		public Transition t_TwoEggMove;
		public Transition t_OneEggMove;

		public UI_BJ_icon_5 m_Icon1;
		public UI_BJ_icon_5 m_Icon2;
		public UI_BJ_icon_5 m_Icon3;
		public GLoader m_com_gezhongdan;
		public UI_Btn_HS_DAN_2 m_Btn_jihuo;
		public UI_Btn_HS_DAN_2 m_Btn_dakaianniu;
		public GImage m_zanwuniudan;
		public UI_Btn_HS_DAN_1 m_Btn_mianfei;
		public GTextField m_Text_normalTime;
		public GGroup m_shijian_normal;
		public UI_Btn_HS_TB_WZ_EGG m_Btn_shoufei;
		public UI_Btn_HS_DAN_2 m_Btn_jihuoGray;
		public GLoader m_MoveEgg_1;
		public GLoader m_MoveEgg_2;
		public GLoader m_MoveEgg_3;
		public GGroup m_dibu;


        public UI_Egg_Down_Panel()
		{
        }

		public static UI_Egg_Down_Panel CreateInstance()
		{
            return (UI_Egg_Down_Panel)UIPackage.CreateObject("game", "Egg_Down_Panel");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // m_Icon1 to m_Icon3 share the type UI_BJ_icon_5 and sit at consecutive indices 1 to
            // 3.
            m_Icon1 = (UI_BJ_icon_5)GetChildAt(1);
            m_Icon2 = (UI_BJ_icon_5)GetChildAt(2);
            m_Icon3 = (UI_BJ_icon_5)GetChildAt(3);
            m_com_gezhongdan = (GLoader)GetChildAt(5);
            // Children 6, 7 and 14 are all UI_Btn_HS_DAN_2, so m_Btn_jihuo and m_Btn_jihuoGray are
            // separate instances, not one button with two states.
            m_Btn_jihuo = (UI_Btn_HS_DAN_2)GetChildAt(6);
            m_Btn_dakaianniu = (UI_Btn_HS_DAN_2)GetChildAt(7);
            m_zanwuniudan = (GImage)GetChildAt(8);
            m_Btn_mianfei = (UI_Btn_HS_DAN_1)GetChildAt(9);
            m_Text_normalTime = (GTextField)GetChildAt(11);
            m_shijian_normal = (GGroup)GetChildAt(12);
            m_Btn_shoufei = (UI_Btn_HS_TB_WZ_EGG)GetChildAt(13);
            m_Btn_jihuoGray = (UI_Btn_HS_DAN_2)GetChildAt(14);
            // m_MoveEgg_1 to m_MoveEgg_3 are GLoaders at 15 to 17, and the group m_dibu at 18 is
            // the last child read.
            m_MoveEgg_1 = (GLoader)GetChildAt(15);
            m_MoveEgg_2 = (GLoader)GetChildAt(16);
            m_MoveEgg_3 = (GLoader)GetChildAt(17);
            m_dibu = (GGroup)GetChildAt(18);

            // Transition order: the two teach shakes at 0 and 1, then the three-, two- and one-egg
            // moves at 2, 3 and 4.
            t_Teach_lijidakai_shake = GetTransitionAt(0);
            t_Teach_normal_free_shake = GetTransitionAt(1);
            t_ThreeEggMove = GetTransitionAt(2);
            t_TwoEggMove = GetTransitionAt(3);
            t_OneEggMove = GetTransitionAt(4);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
