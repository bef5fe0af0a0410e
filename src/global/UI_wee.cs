/*
 * Binds package item wee and exposes its two image children. Dispose unregisters from
 * NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_wee : GComponent
    {
		public const string URL = "ui://2ubyok8oxzq93k";

		public GImage m_nengliangzhu1;
		public GImage m_nengliangzhu;

		public UI_wee()
		{
		}

		public static UI_wee CreateInstance()
		{
			return (UI_wee)UIPackage.CreateObject("global", "wee");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// m_nengliangzhu1 takes child 0 and m_nengliangzhu takes child 1, so the suffixed name
			// comes first.
			m_nengliangzhu1 = (GImage)GetChildAt(0);
			m_nengliangzhu = (GImage)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
