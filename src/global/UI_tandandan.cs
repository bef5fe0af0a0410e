/*
 * Binds package item tandandan, a component with fourteen bound children and four transitions:
 * images at 0 to 9, a loader at 10, images at 11 and 12 and a graph at 13. Every field is cast by
 * position after the base class builds the children, so the item must keep that exact order.
 * Dispose unregisters from NotificationCenter before base disposal.
 */
namespace @global
{
    using FairyGUI;

    public class UI_tandandan : GComponent
    {
		public const string URL = "ui://2ubyok8oeegr6o";

		public GImage m_gaizi1_img;
		public GImage m_egg_1_img;
		public GImage m_egg_2_img;
		public GImage m_egg_3_img;
		public GImage m_egg_4_img;
		public GImage m_egg_5_img;
		public GImage m_egg_6_img;
		public GImage m_egg_7_img;
		public GImage m_egg_8_img;
		public GImage m_egg_9_img;
		public GLoader m_shake_egg;
		public GImage m_gaizi2;
		public GImage m_ditu;
		public GGraph m_effect;
		public Transition t_beifen;
		public Transition t_open;
		public Transition t_shake;
		public Transition t_dakai1;

		public UI_tandandan()
		{
		}

		public static UI_tandandan CreateInstance()
		{
			return (UI_tandandan)UIPackage.CreateObject("global", "tandandan");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_gaizi1_img = (GImage)GetChildAt(0);
			// The fields m_egg_1_img through m_egg_9_img follow children 1 to 9 in step, so egg n
			// sits at index n; for example, m_egg_4_img is child 4.
			m_egg_1_img = (GImage)GetChildAt(1);
			m_egg_2_img = (GImage)GetChildAt(2);
			m_egg_3_img = (GImage)GetChildAt(3);
			m_egg_4_img = (GImage)GetChildAt(4);
			m_egg_5_img = (GImage)GetChildAt(5);
			m_egg_6_img = (GImage)GetChildAt(6);
			m_egg_7_img = (GImage)GetChildAt(7);
			m_egg_8_img = (GImage)GetChildAt(8);
			m_egg_9_img = (GImage)GetChildAt(9);
			m_shake_egg = (GLoader)GetChildAt(10);
			m_gaizi2 = (GImage)GetChildAt(11);
			m_ditu = (GImage)GetChildAt(12);
			m_effect = (GGraph)GetChildAt(13);
			t_beifen = GetTransitionAt(0);
			t_open = GetTransitionAt(1);
			t_shake = GetTransitionAt(2);
			t_dakai1 = GetTransitionAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
