/*
 * Binds package item anniu_guankanshipin_3 and exposes its image child at index 0. It unregisters
 * from NotificationCenter when disposed.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_guankanshipin_3 : GComponent
    {
		public const string URL = "ui://2ubyok8omwxa92";

		public GImage m_anniu_huanganniu;

		public UI_anniu_guankanshipin_3()
		{
		}

		public static UI_anniu_guankanshipin_3 CreateInstance()
		{
			return (UI_anniu_guankanshipin_3)UIPackage.CreateObject("global", "anniu_guankanshipin_3");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// The base call builds the children from XML, so fetching them before it would find
			// none.
			base.ConstructFromXML(xml);

			m_anniu_huanganniu = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
