/*
 * Typed binding for the HomeUpgrade component of the "game" package. CreateInstance creates it,
 * ConstructFromXML maps six children and eight transitions onto fields, and Dispose unregisters it
 * from the default NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_HomeUpgrade : GComponent
	{
		public const string URL = "ui://8y1sjbkp9d9qk";

		public GGraph m_teach_keep;
		public @global.UI_defen m_com_defen;
		public @global.UI_dingbu m_ding;
		public GList m_List;
		public @global.UI_list_build m_Btn_teach_sc_xiaohao;
		public GGraph m_AnyTouch;
		public Transition t_IN;
		public Transition t_OUT;
		public Transition t_BudingEnd;
		public Transition t_BudingStart;
		public Transition t_teach_upgrade_sc;
		public Transition t_XIN;
		public Transition t_XBuildEnd;
		public Transition t_XBuildStart;

		public static UI_HomeUpgrade CreateInstance()
		{
			return (UI_HomeUpgrade)UIPackage.CreateObject("game", "HomeUpgrade");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_teach_keep = (GGraph)GetChildAt(0);
			m_com_defen = (@global.UI_defen)GetChildAt(1);
			m_ding = (@global.UI_dingbu)GetChildAt(2);
			// Child indices jump from 2 to 5 and from 5 to 8. The skipped children get no field
			// and can only be reached through GetChildAt.
			m_List = (GList)GetChildAt(5);
			m_Btn_teach_sc_xiaohao = (@global.UI_list_build)GetChildAt(8);
			m_AnyTouch = (GGraph)GetChildAt(9);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
			t_BudingEnd = GetTransitionAt(2);
			t_BudingStart = GetTransitionAt(3);
			t_teach_upgrade_sc = GetTransitionAt(4);
			t_XIN = GetTransitionAt(5);
			t_XBuildEnd = GetTransitionAt(6);
			t_XBuildStart = GetTransitionAt(7);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
