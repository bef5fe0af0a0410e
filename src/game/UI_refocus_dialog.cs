/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_refocus_dialog : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpoqdia5";

		public FairyGUI.GImage m_tanchuang;
		public global::global.UI_Btn_HS_DAN_4 m_Btn_C;
		
		public UI_refocus_dialog()
		{

		}
	
		public static UI_refocus_dialog CreateInstance()
		{
			return (UI_refocus_dialog)FairyGUI.UIPackage.CreateObject("game","refocus_dialog");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 1 is unbound, so the button sits at 2.
			m_tanchuang = (FairyGUI.GImage)GetChildAt(0);
			m_Btn_C = (global::global.UI_Btn_HS_DAN_4)GetChildAt(2);
		}
	
	    public override void Dispose()
	    {
			// Observer removal precedes base disposal so no callback reaches the disposed dialog.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
