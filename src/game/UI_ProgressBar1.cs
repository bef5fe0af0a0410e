/*
 * Extends GProgressBar rather than GComponent, so value and max come from the base class. This
 * binding only adds the image at index 0 and the GGraph at index 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://8y1sjbkpeju961";

		public GImage m_33;
		public GGraph m_bar_v;

		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("game", "ProgressBar1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_33 = (GImage)GetChildAt(0);
			m_bar_v = (GGraph)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
