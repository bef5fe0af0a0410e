/*
 * Exposes the two GGraph children of the IPhoneXBlackBar component, at indices 0 and 1, as
 * m_xmasktop and m_xmaskbottom once ConstructFromXML has run. Dispose unregisters from the default
 * NotificationCenter first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_IPhoneXBlackBar : GComponent
	{
		public const string URL = "ui://8y1sjbkpoqdia2";

		public GGraph m_xmasktop;
		public GGraph m_xmaskbottom;

		public static UI_IPhoneXBlackBar CreateInstance()
		{
			return (UI_IPhoneXBlackBar)UIPackage.CreateObject("game", "IPhoneXBlackBar");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_xmasktop = (GGraph)GetChildAt(0);
			m_xmaskbottom = (GGraph)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
