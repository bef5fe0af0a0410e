/*
 * Binds package item anniu_WZ_TB_H, with child 0 as a loader and child 1 as a text field. Dispose
 * unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_WZ_TB_H : GComponent
    {
		public const string URL = "ui://2ubyok8ohm043v";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_WZ_TB_H()
		{
		}

		public static UI_anniu_WZ_TB_H CreateInstance()
		{
			return (UI_anniu_WZ_TB_H)UIPackage.CreateObject("global", "anniu_WZ_TB_H");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			// Observers are removed first, before base disposal tears the component down.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
