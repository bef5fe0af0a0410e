/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_goumaitanchuang : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpjtsa5m";

		public FairyGUI.GTextField m_Text;
		public FairyGUI.GLoader m_icon;
		public global::global.UI_Btn_HS_DAN_2 m_Btn_shangpin;
		public global::global.UI_Btn_HS_DAN_1 m_Btn_mianfei;
		public global::global.UI_Btn_guankanshipin_a m_COm_mianfei;
		
		public UI_goumaitanchuang()
		{

		}
	
		public static UI_goumaitanchuang CreateInstance()
		{
			return (UI_goumaitanchuang)FairyGUI.UIPackage.CreateObject("game","goumaitanchuang");
		}
	
		/// <summary>
		/// Child 0 is unnamed. Positions 1 to 5 hold a text field, a loader and three buttons of
		/// different classes, each cast by position, so a reorder in the editor shows up here as an
		/// InvalidCastException.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text = (FairyGUI.GTextField)GetChildAt(1);
			m_icon = (FairyGUI.GLoader)GetChildAt(2);
			m_Btn_shangpin = (global::global.UI_Btn_HS_DAN_2)GetChildAt(3);
			m_Btn_mianfei = (global::global.UI_Btn_HS_DAN_1)GetChildAt(4);
			m_COm_mianfei = (global::global.UI_Btn_guankanshipin_a)GetChildAt(5);
		}
	
	    /// <summary>
	    /// Detaches from the default notification center before base disposal, so no posted
	    /// notification reaches this component once it is gone.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
