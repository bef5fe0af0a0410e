/*
 * Binds a FairyGUI component from the "game" package to typed fields, so game code can reach its
 * children and transitions by name. CreateInstance asks UIPackage for the component. While it is
 * being built, FairyGUI calls ConstructFromXML, which first lets the base class create the display
 * list and then copies nineteen children and sixteen transitions into the fields by position. The
 * fields stay null until that step has run. Dispose unregisters the instance from the default
 * NotificationCenter before the base class tears it down.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_HomeUI : GComponent
	{
		public const string URL = "ui://8y1sjbkps6d92";

		public GGraph m_teach_keep;
		public @global.UI_anniu_tanhao_1 m_hint;
		public GGraph m_zhu;
		public @global.UI_Btn_xiaofangkuai m_Btn_qizi;
		public @global.UI_Btn_shezhi m_Btn_shezhi;
		public @global.UI_Btn_gouwuche m_Btn_gouwu;
		public @global.UI_defen m_BJ_defen;
		public @global.UI_Btn_renwu m_Btn_Task;
		public @global.UI_Btn_huodong m_Btn_huodong;
		public @global.UI_Btn_goumaijuese m_Btn_goumaijuese;
		public GGroup m_dingbu;
		public @global.UI_Btn_kaishi m_Btn_bisia;
		public @global.UI_Btn_kaishi m_Btn_kaishi;
		public @global.UI_Btn_qianghua m_Btn_qianghua;
		public @global.UI_Btn_qianghua m_Btn_baoxianxiang;
		public UI_Btn_zuoyuu m_Btn_zuoyou;
		public GGroup m_dibu;
		public GImage m_com_tree;
		public GImage m_Img_jiesuo;
		public Transition t_IN;
		public Transition t_OUT;
		public Transition t_Teach_InRunning;
		public Transition t_Teach_InHomeUpgrade;
		public Transition t_Teach_HomeUpgradeFinish;
		public Transition t_Teach_InTreasureBox;
		public Transition t_Teach_TreasureClickFreeFinish;
		public Transition t_Teach_Qianghua_shake;
		public Transition t_Teach_baoxianxiang_shake;
		public Transition t_Teach_InRun_shake;
		public Transition t_Tree_left;
		public Transition t_Tree_Right;
		public Transition t_LOCK_IN;
		public Transition t_LOCK_OUT;
		public Transition t_Lock_Hide;
		public Transition t_XIN;

		/// <summary>
		/// The cast only succeeds when this class is registered as the extension for the item.
		/// Otherwise UIPackage builds a plain GComponent and the cast throws InvalidCastException.
		/// </summary>
		public static UI_HomeUI CreateInstance()
		{
			return (UI_HomeUI)UIPackage.CreateObject("game", "HomeUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			// This must run first, because it creates the children and transitions that the index
			// lookups below read.
			base.ConstructFromXML(xml);

			// Each child is fetched by its position in the display list, so reordering items in
			// the editor without updating these indices makes a cast fail or binds the wrong
			// object.
			m_teach_keep = (GGraph)GetChildAt(0);
			m_hint = (@global.UI_anniu_tanhao_1)GetChildAt(1);
			m_zhu = (GGraph)GetChildAt(2);
			m_Btn_qizi = (@global.UI_Btn_xiaofangkuai)GetChildAt(3);
			m_Btn_shezhi = (@global.UI_Btn_shezhi)GetChildAt(4);
			m_Btn_gouwu = (@global.UI_Btn_gouwuche)GetChildAt(5);
			m_BJ_defen = (@global.UI_defen)GetChildAt(6);
			m_Btn_Task = (@global.UI_Btn_renwu)GetChildAt(7);
			m_Btn_huodong = (@global.UI_Btn_huodong)GetChildAt(8);
			m_Btn_goumaijuese = (@global.UI_Btn_goumaijuese)GetChildAt(9);
			m_dingbu = (GGroup)GetChildAt(10);
			// m_Btn_bisia and m_Btn_kaishi share one button type, as do the two UI_Btn_qianghua
			// fields below, so only indices 11 to 14 tell them apart.
			m_Btn_bisia = (@global.UI_Btn_kaishi)GetChildAt(11);
			m_Btn_kaishi = (@global.UI_Btn_kaishi)GetChildAt(12);
			m_Btn_qianghua = (@global.UI_Btn_qianghua)GetChildAt(13);
			m_Btn_baoxianxiang = (@global.UI_Btn_qianghua)GetChildAt(14);
			m_Btn_zuoyou = (UI_Btn_zuoyuu)GetChildAt(15);
			m_dibu = (GGroup)GetChildAt(16);
			m_com_tree = (GImage)GetChildAt(17);
			m_Img_jiesuo = (GImage)GetChildAt(18);
			// Transitions are indexed separately from children, starting again at 0.
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
			t_Teach_InRunning = GetTransitionAt(2);
			t_Teach_InHomeUpgrade = GetTransitionAt(3);
			t_Teach_HomeUpgradeFinish = GetTransitionAt(4);
			t_Teach_InTreasureBox = GetTransitionAt(5);
			t_Teach_TreasureClickFreeFinish = GetTransitionAt(6);
			t_Teach_Qianghua_shake = GetTransitionAt(7);
			t_Teach_baoxianxiang_shake = GetTransitionAt(8);
			t_Teach_InRun_shake = GetTransitionAt(9);
			t_Tree_left = GetTransitionAt(10);
			t_Tree_Right = GetTransitionAt(11);
			t_LOCK_IN = GetTransitionAt(12);
			t_LOCK_OUT = GetTransitionAt(13);
			t_Lock_Hide = GetTransitionAt(14);
			t_XIN = GetTransitionAt(15);
		}

		public override void Dispose()
		{
			// Detaches this component from the default NotificationCenter while it is still
			// intact, before the base class disposes its children.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
