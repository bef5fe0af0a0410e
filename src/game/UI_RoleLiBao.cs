/*
 * Binds the four children of the RoleLiBao component in order: a GList, a close button, and the
 * UI_Btn_libaoyou and UI_Btn_libaozuo buttons.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_RoleLiBao : GComponent
	{
		public const string URL = "ui://8y1sjbkpoke7ad";

		public GList m_giftList;
		public @global.UI_Btn_guanbi m_Btn_guanbi;
		public @global.UI_Btn_libaoyou m_Btn_you;
		public @global.UI_Btn_libaozuo m_Btn_zuo;

		public static UI_RoleLiBao CreateInstance()
		{
			return (UI_RoleLiBao)UIPackage.CreateObject("game", "RoleLiBao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Field order matches child order 0 to 3 with no gaps.
			m_giftList = (GList)GetChildAt(0);
			m_Btn_guanbi = (@global.UI_Btn_guanbi)GetChildAt(1);
			m_Btn_you = (@global.UI_Btn_libaoyou)GetChildAt(2);
			m_Btn_zuo = (@global.UI_Btn_libaozuo)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
