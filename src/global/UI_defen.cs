/*
 * A score bar from the global package: CreateInstance builds it through UIPackage,
 * ConstructFromXML binds its four children by position, and the setters write the score, the "x"
 * multiplier and the trophy's visibility, or play the multiplier animations.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_defen : GComponent
	{
		public const string URL = "ui://2ubyok8oq2l14e";

		public GImage m_ditu;
		public GTextField m_Text_fenshu;
		public UI_lvshuzi m_shuzi;
		public UI_jiangbei m_jiangbei;
		public static UI_defen CreateInstance()
		{
			return (UI_defen)UIPackage.CreateObject("global","defen");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are taken by index, so reordering them in the package makes these casts
			// throw.
			m_ditu = (GImage)this.GetChildAt(0);
			m_Text_fenshu = (GTextField)this.GetChildAt(1);
			m_shuzi = (UI_lvshuzi)this.GetChildAt(2);
			m_jiangbei = (UI_jiangbei)this.GetChildAt(3);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

		public void SetScore(long score)
		{
			this.m_Text_fenshu.text = score.ToString();
		}

		public void SetScoreMultiple(int multiple)
		{
			// The same text goes to three fields so the normal, white and blinking copies always
			// show the same multiplier.
			string str = "x" + multiple;
			this.m_shuzi.m_shuzi.text = str;
			this.m_shuzi.m_shuziBaise.text = str;
			this.m_shuzi.m_blink.m_shuzi.text = str;
		}

		public void ShowTophyIcon(bool isShow)
		{
			this.m_jiangbei.visible = isShow;
		}

		public void PlayMultipleAction()
		{
			this.m_shuzi.t_IN.Play();
			this.m_shuzi.m_blink.t_Blink.Play();
		}
	}
}
