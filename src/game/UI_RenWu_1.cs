/*
 * Binds the RenWu_1 component's task-name text, a GList, a second text field and a close button.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_RenWu_1 : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65u";

		public GTextField m_Text_taskName;
		public GList m_List_Prop;
		public GTextField m_Text_3;
		public @global.UI_Btn_guanbi m_Btn_Close;

		public static UI_RenWu_1 CreateInstance()
		{
			return (UI_RenWu_1)UIPackage.CreateObject("game", "RenWu_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices start at 3 and skip 5, so children 0 to 2 and child 5 stay unnamed.
			m_Text_taskName = (GTextField)GetChildAt(3);
			m_List_Prop = (GList)GetChildAt(4);
			m_Text_3 = (GTextField)GetChildAt(6);
			m_Btn_Close = (@global.UI_Btn_guanbi)GetChildAt(7);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
