/*
 * Binds the UI_KanShiPin child and the t_IN and t_OUT transitions of the JiangLi component, which
 * CreateInstance builds from the "game" package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_JiangLi : GComponent
	{
		public const string URL = "ui://8y1sjbkpeq7o5c";

		public UI_KanShiPin m_Kanshipin;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_JiangLi CreateInstance()
		{
			return (UI_JiangLi)UIPackage.CreateObject("game", "JiangLi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 is skipped, because the nested panel sits at child 1.
			m_Kanshipin = (UI_KanShiPin)GetChildAt(1);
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
