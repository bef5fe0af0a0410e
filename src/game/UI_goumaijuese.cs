/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_goumaijuese : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpera36r";

		public global::global.UI_Btn_goumai_1 m_Btn_goumai_1;
		public global::global.UI_Btn_guanbi m_Btn_guanbi;
		public global::global.UI_Btn_wangzuo m_Btn_zuo;
		public global::global.UI_Btn_wangyou m_Btn_you;
		public FairyGUI.GTextField m_Text_title;
		public global::global.UI_Btn_goumai_2 m_Btn_goumai_2;
		public FairyGUI.GGraph m_Graph_mod;
		public FairyGUI.GList m_List_daoju;
		
		public UI_goumaijuese()
		{

		}
	
		/// <summary>
		/// Creates goumaijuese from the game package. The cast succeeds only when this class is the
		/// component's registered extension; otherwise the cast throws.
		/// </summary>
		public static UI_goumaijuese CreateInstance()
		{
			return (UI_goumaijuese)FairyGUI.UIPackage.CreateObject("game","goumaijuese");
		}
	
		/// <summary>
		/// Children 0 to 2 and 7 have no field, while 3 to 6 and 8 to 11 are cast in place.
		/// UI_Btn_wangzuo and UI_Btn_wangyou sit at positions 5 and 6, and swapping them in the
		/// editor makes both casts throw.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_goumai_1 = (global::global.UI_Btn_goumai_1)GetChildAt(3);
			m_Btn_guanbi = (global::global.UI_Btn_guanbi)GetChildAt(4);
			m_Btn_zuo = (global::global.UI_Btn_wangzuo)GetChildAt(5);
			m_Btn_you = (global::global.UI_Btn_wangyou)GetChildAt(6);
			m_Text_title = (FairyGUI.GTextField)GetChildAt(8);
			m_Btn_goumai_2 = (global::global.UI_Btn_goumai_2)GetChildAt(9);
			m_Graph_mod = (FairyGUI.GGraph)GetChildAt(10);
			m_List_daoju = (FairyGUI.GList)GetChildAt(11);
		}
	
	    /// <summary>
	    /// Observer removal precedes base disposal, so the notification center releases this view
	    /// before its children are destroyed.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
