/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_ShiJian : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpocfr5h";
	
		public UI_ShiJian()
		{

		}
	
		public static UI_ShiJian CreateInstance()
		{
			// The package name and component name must match the FairyGUI package; the cast fails
			// if the created object's registered type is not UI_ShiJian.
			return (UI_ShiJian)FairyGUI.UIPackage.CreateObject("game","ShiJian");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
		}

	    public override void Dispose()
	    {
			// Unregister before base disposal so no notification reaches a component whose display
			// objects are already torn down.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
