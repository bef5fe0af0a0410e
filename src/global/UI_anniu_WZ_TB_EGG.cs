/*
 * Binds package item anniu_WZ_TB_EGG, with child 0 as a loader and child 1 as a text field.
 * Dispose unregisters it from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_WZ_TB_EGG : GComponent
    {
		public const string URL = "ui://2ubyok8ogvkg7v";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_anniu_WZ_TB_EGG()
		{
		}

		public static UI_anniu_WZ_TB_EGG CreateInstance()
		{
			return (UI_anniu_WZ_TB_EGG)UIPackage.CreateObject("global", "anniu_WZ_TB_EGG");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// If the item's child order changes, these index-based casts throw or bind the wrong
			// child.
			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
