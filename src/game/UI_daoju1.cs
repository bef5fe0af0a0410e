/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_daoju1 : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpfm5c6j";

		public FairyGUI.GLoader m_icon;
		
		public UI_daoju1()
		{

		}
	
		public static UI_daoju1 CreateInstance()
		{
			return (UI_daoju1)FairyGUI.UIPackage.CreateObject("game","daoju1");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The loader sits at index 1, not 0 as in daoju; copying bindings between the two
			// would break the cast.
			m_icon = (FairyGUI.GLoader)GetChildAt(1);
		}
	
	    public override void Dispose()
	    {
			// Observer removal precedes base.Dispose to avoid callbacks on freed children.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
