/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_haohualibaoCom : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpubfd8a";

		public global::global.UI_Btn_HS_DAN_2 m_Btn_dakai;
		public global::global.UI_Btn_guanbi m_Btn_guanbi;
		public FairyGUI.GTextField m_Text_wenzi;
		public FairyGUI.GTextField m_Text_tejia;
		/// <summary>
		/// The six UI_BJ_icon_6 slots sit at consecutive positions 6 to 11 and are kept as separate
		/// fields rather than a list, so code that fills them must address each one by its own
		/// field name.
		/// </summary>
		public global::global.UI_BJ_icon_6 m_Com_icon1;
		public global::global.UI_BJ_icon_6 m_Com_icon2;
		public global::global.UI_BJ_icon_6 m_Com_icon3;
		public global::global.UI_BJ_icon_6 m_Com_icon4;
		public global::global.UI_BJ_icon_6 m_Com_icon5;
		public global::global.UI_BJ_icon_6 m_Com_icon6;
		public FairyGUI.GImage m_30times;
		
		public UI_haohualibaoCom()
		{

		}
	
		public static UI_haohualibaoCom CreateInstance()
		{
			return (UI_haohualibaoCom)FairyGUI.UIPackage.CreateObject("game","haohualibaoCom");
		}
	
		/// <summary>
		/// Children 0, 3 and 12 are skipped. Because all six icon slots share one type, swapping
		/// two of them in the editor would not throw here. It would silently change which slot each
		/// field reaches; for example, m_Com_icon1 would then point at the slot meant for another
		/// field.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_dakai = (global::global.UI_Btn_HS_DAN_2)GetChildAt(1);
			m_Btn_guanbi = (global::global.UI_Btn_guanbi)GetChildAt(2);
			m_Text_wenzi = (FairyGUI.GTextField)GetChildAt(4);
			m_Text_tejia = (FairyGUI.GTextField)GetChildAt(5);
			m_Com_icon1 = (global::global.UI_BJ_icon_6)GetChildAt(6);
			m_Com_icon2 = (global::global.UI_BJ_icon_6)GetChildAt(7);
			m_Com_icon3 = (global::global.UI_BJ_icon_6)GetChildAt(8);
			m_Com_icon4 = (global::global.UI_BJ_icon_6)GetChildAt(9);
			m_Com_icon5 = (global::global.UI_BJ_icon_6)GetChildAt(10);
			m_Com_icon6 = (global::global.UI_BJ_icon_6)GetChildAt(11);
			m_30times = (FairyGUI.GImage)GetChildAt(13);
		}
	
	    /// <summary>
	    /// Removes this instance as an observer before base disposal, so the notification center
	    /// keeps no reference to a torn-down view.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
