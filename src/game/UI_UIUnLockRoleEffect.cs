/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_UIUnLockRoleEffect : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpvjvpan";

		public FairyGUI.GGraph m_bg;
		public FairyGUI.GGraph m_effect;
		public UI_SelectPlayer3DCom m_3dRole;
		public FairyGUI.GGraph m_AnyClick;
		
		public FairyGUI.Transition t_IN;
		public FairyGUI.Transition t_OUT;
		public FairyGUI.Transition t_TimeControl;
		
		public UI_UIUnLockRoleEffect()
		{

		}
	
		/// <summary>
		/// Creates UIUnLockRoleEffect from the game package. It returns a usable instance only if
		/// this class is bound to the component as its extension; otherwise the cast throws.
		/// </summary>
		public static UI_UIUnLockRoleEffect CreateInstance()
		{
			return (UI_UIUnLockRoleEffect)FairyGUI.UIPackage.CreateObject("game","UIUnLockRoleEffect");
		}
	
		/// <summary>
		/// Child 1 is skipped because it has no field. The other children and transitions 0 to 2
		/// come by position, so reordering them in the editor changes which object each field
		/// holds.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (FairyGUI.GGraph)GetChildAt(0);
			m_effect = (FairyGUI.GGraph)GetChildAt(2);
			m_3dRole = (UI_SelectPlayer3DCom)GetChildAt(3);
			m_AnyClick = (FairyGUI.GGraph)GetChildAt(4);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
			t_TimeControl = GetTransitionAt(2);
		}
	
	    /// <summary>
	    /// Observer removal comes first, so the notification center stops referencing this
	    /// component before it is torn down.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
