/*
 * Binds a UI_goumai1 panel at child index 1 of RewardTips. Child 0 is left unnamed, and the
 * component has no transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_RewardTips : GComponent
	{
		public const string URL = "ui://8y1sjbkpscvo9z";

		public UI_goumai1 m_com;

		public static UI_RewardTips CreateInstance()
		{
			return (UI_RewardTips)UIPackage.CreateObject("game", "RewardTips");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_goumai1)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
