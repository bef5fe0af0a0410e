/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_anniu_BUY_JG_WZ_TB : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkp95y66d";

		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_title;
		
		public UI_anniu_BUY_JG_WZ_TB()
		{

		}
	
		public static UI_anniu_BUY_JG_WZ_TB CreateInstance()
		{
			return (UI_anniu_BUY_JG_WZ_TB)FairyGUI.UIPackage.CreateObject("game","anniu_BUY_JG_WZ_TB");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Icon must stay at index 0 and title at index 1; swapping them makes both casts
			// throw.
			m_icon = (FairyGUI.GLoader)GetChildAt(0);
			m_title = (FairyGUI.GTextField)GetChildAt(1);
		}
	
	    public override void Dispose()
	    {
			// Observer removal precedes base disposal so no callback touches freed children.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
