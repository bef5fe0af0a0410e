/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_haohualibao : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpjf6i87";

		public UI_RoleLiBao m_JueSeLiBao;
		
		public FairyGUI.Transition t_IN;
		public FairyGUI.Transition t_OUT;
		
		public UI_haohualibao()
		{

		}
	
		public static UI_haohualibao CreateInstance()
		{
			return (UI_haohualibao)FairyGUI.UIPackage.CreateObject("game","haohualibao");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Only child 1 and two transitions are bound; transition 0 must be the in animation
			// and 1 the out animation.
			m_JueSeLiBao = (UI_RoleLiBao)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
	
	    public override void Dispose()
	    {
			// Observer removal precedes base disposal so the inner gift component is not called
			// back after release.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
