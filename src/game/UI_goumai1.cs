/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_goumai1 : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpscvo9y";

		public global::global.UI_Btn_guanbi m_Btn_guanbi;
		public FairyGUI.GTextField m_desc;
		public FairyGUI.GTextField m_Text_title;
		public FairyGUI.GList m_List_daoju;
		
		public UI_goumai1()
		{

		}
	
		public static UI_goumai1 CreateInstance()
		{
			return (UI_goumai1)FairyGUI.UIPackage.CreateObject("game","goumai1");
		}
	
		/// <summary>
		/// Children 0 and 1 are skipped. m_Btn_guanbi, m_desc, m_Text_title and m_List_daoju are
		/// cast at positions 2 to 5, so a layout change that alters the type at one of these
		/// positions makes its cast throw.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_guanbi = (global::global.UI_Btn_guanbi)GetChildAt(2);
			m_desc = (FairyGUI.GTextField)GetChildAt(3);
			m_Text_title = (FairyGUI.GTextField)GetChildAt(4);
			m_List_daoju = (FairyGUI.GList)GetChildAt(5);
		}
	
	    /// <summary>
	    /// Unregisters from the default notification center before the base teardown, so disposed
	    /// instances receive no notifications.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
