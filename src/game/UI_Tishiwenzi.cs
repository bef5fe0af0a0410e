/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_Tishiwenzi : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpkczr9u";

		public UI_tishi m_com;	
			
		public UI_Tishiwenzi()
		{

		}
	
		public static UI_Tishiwenzi CreateInstance()
		{
			return (UI_Tishiwenzi)FairyGUI.UIPackage.CreateObject("game","Tishiwenzi");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child index 1 is taken by position, so reordering the layout in the editor silently
			// rebinds or breaks this cast; index 0 is left unbound.
			m_com = (UI_tishi)GetChildAt(1);
		}
	
	
	    public override void Dispose()
	    {
			// Observer removal comes first so callbacks cannot run against children that
			// base.Dispose releases.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
