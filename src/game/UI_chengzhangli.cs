/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_chengzhangli : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkptwvi6x";

		public global::global.UI_Btn_goumai_1 m_Btn_buy;
		public global::global.UI_Btn_goumai_2 m_Btn_sl;
		public FairyGUI.GList m_List_item;
		public global::global.UI_Btn_guanbi m_Btn_close;
		
		public UI_chengzhangli()
		{

		}
	
		public static UI_chengzhangli CreateInstance()
		{
			return (UI_chengzhangli)FairyGUI.UIPackage.CreateObject("game","chengzhangli");
		}
	
		/// <summary>
		/// Children 0 to 4 have no field and the fields start at position 5. Inserting a child
		/// above them in the editor shifts every lookup by one, and the casts then fail or reach
		/// the wrong object.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_buy = (global::global.UI_Btn_goumai_1)GetChildAt(5);
			m_Btn_sl = (global::global.UI_Btn_goumai_2)GetChildAt(6);
			m_List_item = (FairyGUI.GList)GetChildAt(7);
			m_Btn_close = (global::global.UI_Btn_guanbi)GetChildAt(8);
		}
	
	    /// <summary>
	    /// Unsubscribes from the default notification center ahead of base disposal, so the center
	    /// no longer holds or calls this disposed view.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
