/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_daoju : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpfm5c6i";

		public FairyGUI.GLoader m_icon;
		
		public FairyGUI.Transition t_Ani_rad;
		public FairyGUI.Transition t_Ani_white;
		public FairyGUI.Transition t_Ani_smallToScale;
		
		public UI_daoju()
		{

		}
	
		public static UI_daoju CreateInstance()
		{
			return (UI_daoju)FairyGUI.UIPackage.CreateObject("game","daoju");
		}
	
		/// <summary>
		/// The loader is child 0, and the three animations are transitions 0, 1 and 2 in the order
		/// they were defined in the editor. Playing any of them before this runs fails because the
		/// fields are still null.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (FairyGUI.GLoader)GetChildAt(0);
			t_Ani_rad = GetTransitionAt(0);
			t_Ani_white = GetTransitionAt(1);
			t_Ani_smallToScale = GetTransitionAt(2);
		}
	
	    /// <summary>
	    /// Observer removal must precede base disposal so no notification reaches a destroyed
	    /// component.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
