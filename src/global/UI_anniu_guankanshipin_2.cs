/*
 * Binds package item anniu_guankanshipin_2 and exposes its image child at index 0. It unregisters
 * from NotificationCenter when disposed.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_guankanshipin_2 : GComponent
    {
		public const string URL = "ui://2ubyok8oeq7o4c";

		public GImage m_anniu_huanganniu;

		public UI_anniu_guankanshipin_2()
		{
		}

		public static UI_anniu_guankanshipin_2 CreateInstance()
		{
			return (UI_anniu_guankanshipin_2)UIPackage.CreateObject("global", "anniu_guankanshipin_2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Only child 0 is bound, and an image must sit there or the cast throws.
			m_anniu_huanganniu = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
