/*
 * Gives typed access to the JueSeShengJi component: two lists, a group, a UI_Btn_zuoyuu, a
 * UI_dingbu, a text field, an animated button cache and six buttons, plus five transitions.
 * ConstructFromXML binds them by display-list position after the base class has built the
 * component. Dispose unregisters the instance from the default NotificationCenter.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_JueSeShengJi : GComponent
	{
		public const string URL = "ui://8y1sjbkpxzq933";

		public GList m_List_players;
		public GList m_List;
		public GGroup m_liebiao_di;
		public UI_Btn_zuoyuu m_com_changeRole;
		public @global.UI_dingbu m_ding;
		public GTextField m_roleName;
		public UI_AnimButtonCache m_BtnAnima;
		public @global.UI_Btn_HS_TB_WZ_xiao m_Btn_BuyPlayer;
		public @global.UI_Btn_HS_DAN_1 m_Btn_Select;
		public @global.UI_Btn_HS_DAN_1 m_Btn_HaveSelelct;
		public @global.UI_anniu_guankanshipin_4 m_btnTry;
		public @global.UI_Btn_HS_DAN_5 m_btnTried;
		public @global.UI_Btn_goumai_5 m_btnTrying;
		public Transition t_IN;
		public Transition t_OUT;
		public Transition t_XIN;
		public Transition t_have;
		public Transition t_unhave;

		public static UI_JueSeShengJi CreateInstance()
		{
			return (UI_JueSeShengJi)UIPackage.CreateObject("game", "JueSeShengJi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0, 2, 7, 9 and 14 are not bound, so the indices here must follow the
			// editor's order exactly.
			m_List_players = (GList)GetChildAt(1);
			m_List = (GList)GetChildAt(3);
			m_liebiao_di = (GGroup)GetChildAt(4);
			m_com_changeRole = (UI_Btn_zuoyuu)GetChildAt(5);
			m_ding = (@global.UI_dingbu)GetChildAt(6);
			m_roleName = (GTextField)GetChildAt(8);
			m_BtnAnima = (UI_AnimButtonCache)GetChildAt(10);
			m_Btn_BuyPlayer = (@global.UI_Btn_HS_TB_WZ_xiao)GetChildAt(11);
			// m_Btn_Select and m_Btn_HaveSelelct have the same type, so a swapped index would
			// still cast and silently bind the wrong button.
			m_Btn_Select = (@global.UI_Btn_HS_DAN_1)GetChildAt(12);
			m_Btn_HaveSelelct = (@global.UI_Btn_HS_DAN_1)GetChildAt(13);
			m_btnTry = (@global.UI_anniu_guankanshipin_4)GetChildAt(15);
			m_btnTried = (@global.UI_Btn_HS_DAN_5)GetChildAt(16);
			m_btnTrying = (@global.UI_Btn_goumai_5)GetChildAt(17);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
			t_XIN = GetTransitionAt(2);
			t_have = GetTransitionAt(3);
			t_unhave = GetTransitionAt(4);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
