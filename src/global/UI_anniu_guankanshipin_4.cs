/*
 * Binds package item anniu_guankanshipin_4, with an image at child 0, a loader at 1 and a text
 * field at 2. Dispose unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_guankanshipin_4 : GComponent
    {
		public const string URL = "ui://2ubyok8omwxa95";

		public GImage m_anniu_huanganniu;
		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_guankanshipin_4()
		{
		}

		public static UI_anniu_guankanshipin_4 CreateInstance()
		{
			return (UI_anniu_guankanshipin_4)UIPackage.CreateObject("global", "anniu_guankanshipin_4");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The image comes first here, so the loader and title sit one index later than in the
			// sibling items that start with the loader.
			m_anniu_huanganniu = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
