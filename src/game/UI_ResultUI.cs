/*
 * Gives typed access to the ResultUI component: ten children, including a UI_Player3DCom and a
 * UI_shuliang_tubiao, and six transitions. ConstructFromXML binds them by position after the base
 * build. Dispose unregisters the instance from the default NotificationCenter before base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_ResultUI : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qo";

		public GGraph m_teach_keep;
		public @global.UI_defen m_defen;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public @global.UI_Btn_kaishi m_Btn_kaishi;
		public @global.UI_Btn_qianghua m_Btn_qianghua;
		public @global.UI_Btn_qianghua m_Btn_baoxianxiang;
		public UI_Player3DCom m_renwu;
		public @global.UI_BJ_tanchuang m_diban;
		public @global.UI_Btn_HS_TB_H m_Btn_jiayou;
		public UI_shuliang_tubiao m_shuliang_icon;
		public Transition t_IN;
		public Transition t_Teach_InHomeUpgrade;
		public Transition t_Teach_InTerasureChest;
		public Transition t_Teach_Qianghua_shake;
		public Transition t_Teach_baoxianxiang_shake;
		public Transition t_XIN;

		public static UI_ResultUI CreateInstance()
		{
			return (UI_ResultUI)UIPackage.CreateObject("game", "ResultUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_teach_keep = (GGraph)GetChildAt(0);
			// Indices 1 and 7 are skipped. m_Btn_qianghua and m_Btn_baoxianxiang share a type, so
			// only indices 5 and 6 keep them apart.
			m_defen = (@global.UI_defen)GetChildAt(2);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(3);
			m_Btn_kaishi = (@global.UI_Btn_kaishi)GetChildAt(4);
			m_Btn_qianghua = (@global.UI_Btn_qianghua)GetChildAt(5);
			m_Btn_baoxianxiang = (@global.UI_Btn_qianghua)GetChildAt(6);
			m_renwu = (UI_Player3DCom)GetChildAt(8);
			m_diban = (@global.UI_BJ_tanchuang)GetChildAt(9);
			m_Btn_jiayou = (@global.UI_Btn_HS_TB_H)GetChildAt(10);
			m_shuliang_icon = (UI_shuliang_tubiao)GetChildAt(11);
			t_IN = GetTransitionAt(0);
			// Transition indices here differ from the same-named ones in UI_HomeUI: for example,
			// t_Teach_InHomeUpgrade is 1 here but 3 there.
			t_Teach_InHomeUpgrade = GetTransitionAt(1);
			t_Teach_InTerasureChest = GetTransitionAt(2);
			t_Teach_Qianghua_shake = GetTransitionAt(3);
			t_Teach_baoxianxiang_shake = GetTransitionAt(4);
			t_XIN = GetTransitionAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
