/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_juesekubao : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpjf6i88";

		public UI_haohualibaoCom m_Com_haohualibao;
		
		public FairyGUI.Transition t_IN;
		public FairyGUI.Transition t_OUT;
		
		public UI_juesekubao()
		{

		}
	
		public static UI_juesekubao CreateInstance()
		{
			return (UI_juesekubao)FairyGUI.UIPackage.CreateObject("game","juesekubao");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 1 must be the gift pack content component; transitions 0 and 1 are bound as in
			// and out by position.
			m_Com_haohualibao = (UI_haohualibaoCom)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
	
	    public override void Dispose()
	    {
			// Observer removal first, so the nested gift component is not notified after disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
