/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_gaofen : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkprylx3d";

		public FairyGUI.GImage m_tupian;
		public FairyGUI.GTextField m_Text_fenshu;
		
		public UI_gaofen()
		{

		}
	
		public static UI_gaofen CreateInstance()
		{
			return (UI_gaofen)FairyGUI.UIPackage.CreateObject("game","gaofen");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 2 are unbound, so the image is at 1 and the score text at 3.
			m_tupian = (FairyGUI.GImage)GetChildAt(1);
			m_Text_fenshu = (FairyGUI.GTextField)GetChildAt(3);
		}
	
	    public override void Dispose()
	    {
			// Observer removal precedes base disposal so no callback touches the released text
			// field.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
