/*
 * Wraps a small icon component with one GLoader at child 0. It also has three transitions,
 * t_Ani_rad, t_Ani_white and t_Ani_smallToScale, bound in that index order after base
 * construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_GameUICreateBaoxianxiang_icon : GComponent
	{
		public const string URL = "ui://8y1sjbkpturz6k";


		public Transition t_Ani_rad;
		public Transition t_Ani_white;
		public Transition t_Ani_smallToScale;

		public GLoader m_icon;


        public UI_GameUICreateBaoxianxiang_icon()
		{
        }

		public static UI_GameUICreateBaoxianxiang_icon CreateInstance()
		{
            return (UI_GameUICreateBaoxianxiang_icon)UIPackage.CreateObject("game", "GameUICreateBaoxianxiang_icon");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Fields are read from index 0 upward with no gaps, so any reorder in the package
            // breaks the cast or swaps which animation each field plays.
            m_icon = (GLoader)GetChildAt(0);

            t_Ani_rad = GetTransitionAt(0);
            t_Ani_white = GetTransitionAt(1);
            t_Ani_smallToScale = GetTransitionAt(2);
        }

		

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
