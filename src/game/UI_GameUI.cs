/*
 * Wraps the GameUI screen, the largest component here, with nineteen typed children and thirteen
 * transitions. ConstructFromXML resolves them all by index after base construction has built them
 * from the package. Children 0, 11, 13, 19 and 20 have no field. Dispose unregisters from the
 * shared NotificationCenter before the base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_GameUI : GComponent
	{
		public const string URL = "ui://8y1sjbkprll40";


		public Transition t_Ani_ShowHighScore;
		public Transition t_IN;
		public Transition t_Ani_Gameflashwhite;
		public Transition t_Ani_TopScore;
		public Transition t_Ani_ShowTask;
		public Transition t_Ani_AddBaoXiang;
		public Transition t_List_in;
		public Transition t_List_out;
		public Transition t_Ani_ClearToBlack;
		public Transition t_Ani_BlackToClear;
		public Transition t_Ani_StartProp;
		public Transition t_ani_teach_finish;
		public Transition t_XIN;

		public UI_gaofen m_gaofen;
		public UI_defen m_BJ_defen;
		public UI_BJ_daojushuliang m_BJ_daojushuliang;
		public GGroup m_dingbu;
		public UI_Btn_HS_DAN_2 m_Btn_prop_Plane;
		public UI_Btn_HS_DAN_2 m_Btn_prop_Double;
		public UI_Btn_HS_DAN_2 m_Btn_prop_Helmet;
		public UI_Btn_HS_DAN_2 m_Btn_prop_Magnet;
		public UI_Btn_HS_DAN_2 m_Btn_prop_DoubleScore;
		public GList m_List_TaskInfo;
		public GList m_List_Baoxiang;
		public UI_zhiyin m_Com_shang;
		public UI_zhiyin m_Com_zuo;
		public UI_zhiyin m_Com_you;
		public UI_zhiyin m_Com_xia;
		public GGraph m_gaofenTexiao;
		public GList m_List;
		public GList m_List_start;
		public UI_Btn_zanting m_Btn_zanting;


        public UI_GameUI()
		{
        }

		public static UI_GameUI CreateInstance()
		{
            return (UI_GameUI)UIPackage.CreateObject("game", "GameUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Children 1 to 3 bind to three distinct component types, and m_dingbu at 4 is a
            // GGroup.
            m_gaofen = (UI_gaofen)GetChildAt(1);
            m_BJ_defen = (UI_defen)GetChildAt(2);
            m_BJ_daojushuliang = (UI_BJ_daojushuliang)GetChildAt(3);
            m_dingbu = (GGroup)GetChildAt(4);
            // The five prop buttons at 5 to 9 all share UI_Btn_HS_DAN_2, so they differ only by
            // index and field name.
            m_Btn_prop_Plane = (UI_Btn_HS_DAN_2)GetChildAt(5);
            m_Btn_prop_Double = (UI_Btn_HS_DAN_2)GetChildAt(6);
            m_Btn_prop_Helmet = (UI_Btn_HS_DAN_2)GetChildAt(7);
            m_Btn_prop_Magnet = (UI_Btn_HS_DAN_2)GetChildAt(8);
            m_Btn_prop_DoubleScore = (UI_Btn_HS_DAN_2)GetChildAt(9);
            // Index 11 is skipped between m_List_TaskInfo and m_List_Baoxiang, and index 13 is
            // skipped after it.
            m_List_TaskInfo = (GList)GetChildAt(10);
            m_List_Baoxiang = (GList)GetChildAt(12);
            // Four UI_zhiyin instances sit at 14 to 17, one each for m_Com_shang, m_Com_zuo,
            // m_Com_you and m_Com_xia.
            m_Com_shang = (UI_zhiyin)GetChildAt(14);
            m_Com_zuo = (UI_zhiyin)GetChildAt(15);
            m_Com_you = (UI_zhiyin)GetChildAt(16);
            m_Com_xia = (UI_zhiyin)GetChildAt(17);
            m_gaofenTexiao = (GGraph)GetChildAt(18);
            // Children 19 and 20 are unbound, and m_Btn_zanting at 23 is the UI_Btn_zanting
            // button.
            m_List = (GList)GetChildAt(21);
            m_List_start = (GList)GetChildAt(22);
            m_Btn_zanting = (UI_Btn_zanting)GetChildAt(23);

            // The transition order is neither alphabetical nor grouped: t_IN is index 1, after
            // t_Ani_ShowHighScore, and t_XIN is last at 12.
            t_Ani_ShowHighScore = GetTransitionAt(0);
            t_IN = GetTransitionAt(1);
            t_Ani_Gameflashwhite = GetTransitionAt(2);
            t_Ani_TopScore = GetTransitionAt(3);
            t_Ani_ShowTask = GetTransitionAt(4);
            t_Ani_AddBaoXiang = GetTransitionAt(5);
            t_List_in = GetTransitionAt(6);
            t_List_out = GetTransitionAt(7);
            t_Ani_ClearToBlack = GetTransitionAt(8);
            t_Ani_BlackToClear = GetTransitionAt(9);
            t_Ani_StartProp = GetTransitionAt(10);
            t_ani_teach_finish = GetTransitionAt(11);
            t_XIN = GetTransitionAt(12);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
