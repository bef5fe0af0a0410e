/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_TreasureChest_dakai : FairyGUI.GComponent
	{
		/// <summary>
		/// Package address the component is registered and found by; it must keep matching the
		/// export.
		/// </summary>
		public const string URL = "ui://8y1sjbkp9d9ql";

		public FairyGUI.GGraph m_baoxianxiang;
		public UI_xiaotanchuang m_xiaotanchuang;
		public FairyGUI.GGraph m_Btn_continue;
		
		public FairyGUI.Transition t_Open;
		public FairyGUI.Transition t_Ani_Entry;
		public FairyGUI.Transition t_XIN;
		
		public UI_TreasureChest_dakai()
		{

		}
	
		public static UI_TreasureChest_dakai CreateInstance()
		{
			return (UI_TreasureChest_dakai)FairyGUI.UIPackage.CreateObject("game","TreasureChest_dakai");
		}
	
		/// <summary>
		/// Children 1 to 3 and transitions 0 to 2 are read by position, and child 0 has no field. A
		/// change in editor order either puts the wrong object in a field or makes a cast throw.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_baoxianxiang = (FairyGUI.GGraph)GetChildAt(1);
			m_xiaotanchuang = (UI_xiaotanchuang)GetChildAt(2);
			m_Btn_continue = (FairyGUI.GGraph)GetChildAt(3);
			t_Open = GetTransitionAt(0);
			t_Ani_Entry = GetTransitionAt(1);
			t_XIN = GetTransitionAt(2);
		}
	
	    /// <summary>
	    /// Drops this object's notification-center registration before base disposal, so nothing
	    /// notifies it afterwards.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
