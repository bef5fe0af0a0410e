/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_shuliang_tubiao : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpbvqq3c";

		public FairyGUI.GTextField m_Text;
		public FairyGUI.GLoader m_icon;
		
		public UI_shuliang_tubiao()
		{

		}
	
		public static UI_shuliang_tubiao CreateInstance()
		{
			return (UI_shuliang_tubiao)FairyGUI.UIPackage.CreateObject("game","shuliang_tubiao");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The text is at index 0 and the icon at 1, the reverse of the icon-then-title
			// buttons.
			m_Text = (FairyGUI.GTextField)GetChildAt(0);
			m_icon = (FairyGUI.GLoader)GetChildAt(1);
		}
	
	    public override void Dispose()
	    {
			// Unregister before base.Dispose so no notification reaches the released text or icon.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
