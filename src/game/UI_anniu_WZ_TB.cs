/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_anniu_WZ_TB : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkprylx59";

		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_title;
		
		public UI_anniu_WZ_TB()
		{

		}
	
		public static UI_anniu_WZ_TB CreateInstance()
		{
			return (UI_anniu_WZ_TB)FairyGUI.UIPackage.CreateObject("game","anniu_WZ_TB");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Same layout rule as the matching buy button: loader at index 0, text at index 1.
			m_icon = (FairyGUI.GLoader)GetChildAt(0);
			m_title = (FairyGUI.GTextField)GetChildAt(1);
		}
	
	    public override void Dispose()
	    {
			// Unregister before disposal so notifications never reach a released button.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
