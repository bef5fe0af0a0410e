/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_duimianma : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpnz43ai";

		public FairyGUI.GTextField m_Txt_mes;
		public global::global.UI_Btn_guanbi m_Btn_guanbi;
		public FairyGUI.GTextField m_Txt_title;
		public global::global.UI_Btn_HS_DAN m_Btn_exchange;
		public global::global.UI_BJ_shurukuang m_Com_shurukuang;
		
		public UI_duimianma()
		{

		}
	
		public static UI_duimianma CreateInstance()
		{
			return (UI_duimianma)FairyGUI.UIPackage.CreateObject("game","duimianma");
		}
	
		/// <summary>
		/// Children 0 and 1 carry no field. The five fields depend on positions 2 to 6 keeping this
		/// order and these types in the editor layout; otherwise the casts throw
		/// InvalidCastException.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Txt_mes = (FairyGUI.GTextField)GetChildAt(2);
			m_Btn_guanbi = (global::global.UI_Btn_guanbi)GetChildAt(3);
			m_Txt_title = (FairyGUI.GTextField)GetChildAt(4);
			m_Btn_exchange = (global::global.UI_Btn_HS_DAN)GetChildAt(5);
			m_Com_shurukuang = (global::global.UI_BJ_shurukuang)GetChildAt(6);
		}
	
	    /// <summary>
	    /// The notification center must forget this component before base disposal; otherwise a
	    /// later post could reach a view whose children are gone.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
