/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_ShiJian1 : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpeegr7l";
	
		public UI_ShiJian1()
		{

		}
	
		public static UI_ShiJian1 CreateInstance()
		{
			// The cast only succeeds if the package binds the component "ShiJian1" to this class;
			// otherwise CreateObject yields a plain GComponent and this throws.
			return (UI_ShiJian1)FairyGUI.UIPackage.CreateObject("game","ShiJian1");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
		}

	    public override void Dispose()
	    {
			// Removes every observer entry for this instance, so a disposed panel is never called
			// back by the notification center.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
