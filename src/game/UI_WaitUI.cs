/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_WaitUI : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkppu0pa0";

		public global::global.UI_juhua m_comWaitIcon;	
			
		public UI_WaitUI()
		{

		}
	
		public static UI_WaitUI CreateInstance()
		{
			return (UI_WaitUI)FairyGUI.UIPackage.CreateObject("game","WaitUI");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Only child 1 is bound; the cast throws if the waiting icon is moved from that
			// position.
			m_comWaitIcon = (global::global.UI_juhua)GetChildAt(1);
		}
	
	
	    public override void Dispose()
	    {
			// Removing the observer before base disposal prevents callbacks on a disposed waiting
			// indicator.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
