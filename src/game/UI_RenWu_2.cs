/*
 * Exposes the single GList at child 0 of RenWu_2 as m_List_jiangli, available once
 * ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_RenWu_2 : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65v";

		public GList m_List_jiangli;

		public static UI_RenWu_2 CreateInstance()
		{
			return (UI_RenWu_2)UIPackage.CreateObject("game", "RenWu_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_jiangli = (GList)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
