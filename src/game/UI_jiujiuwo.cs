/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_jiujiuwo : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65s";

		public FairyGUI.GImage m_tanchuang;
		public global::global.UI_Btn_HS_TB_WZ m_Btn_fuhuo;
		public global::global.UI_Btn_HS_TB_H m_Btn_guanggao;
		/// <summary>
		/// The progress bar child is typed as UI_jindutiao, the GProgressBar subclass in this same
		/// package.
		/// </summary>
		public UI_jindutiao m_jindutiao;
		public global::global.UI_Btn_HS_DAN_3 m_Btn_mianfei;
		
		public UI_jiujiuwo()
		{

		}
	
		public static UI_jiujiuwo CreateInstance()
		{
			return (UI_jiujiuwo)FairyGUI.UIPackage.CreateObject("game","jiujiuwo");
		}
	
		/// <summary>
		/// Children 1 and 4 have no field. The remaining five are cast at positions 0, 2, 3, 5 and
		/// 6, so editor reordering breaks these casts.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_tanchuang = (FairyGUI.GImage)GetChildAt(0);
			m_Btn_fuhuo = (global::global.UI_Btn_HS_TB_WZ)GetChildAt(2);
			m_Btn_guanggao = (global::global.UI_Btn_HS_TB_H)GetChildAt(3);
			m_jindutiao = (UI_jindutiao)GetChildAt(5);
			m_Btn_mianfei = (global::global.UI_Btn_HS_DAN_3)GetChildAt(6);
		}
	
	    /// <summary>
	    /// Observer removal happens before base disposal, so notifications stop reaching this
	    /// component before its children are destroyed.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
