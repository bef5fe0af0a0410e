/*
 * Component "Bulid_qianghua" exposing a GLoader at child 0 and a title text field at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Bulid_qianghua : GComponent
	{
		public const string URL = "ui://2ubyok8ohmbl68";

		public GLoader m_icon;
		public GTextField m_title;

		public UI_Bulid_qianghua()
		{
		}

		public static UI_Bulid_qianghua CreateInstance()
		{
			return (UI_Bulid_qianghua)UIPackage.CreateObject("global", "Bulid_qianghua");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			// base.Dispose runs after the observer removal, so the removal still sees an intact
			// object.
			base.Dispose();
		}

	}
}
