/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_jindutiao : FairyGUI.GProgressBar
	{
		public const string URL = "ui://8y1sjbkpxzq937";

		public FairyGUI.GGraph m_bar;
		public FairyGUI.GImage m_jindutiao1;
		public FairyGUI.GImage m_jindutiao12;
		
		public UI_jindutiao()
		{

		}
	
		public static UI_jindutiao CreateInstance()
		{
			return (UI_jindutiao)FairyGUI.UIPackage.CreateObject("game","jindutiao");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This class extends GProgressBar; the bar graph is bound at child 0 alongside two
			// images at 1 and 2.
			m_bar = (FairyGUI.GGraph)GetChildAt(0);
			m_jindutiao1 = (FairyGUI.GImage)GetChildAt(1);
			m_jindutiao12 = (FairyGUI.GImage)GetChildAt(2);
		}
	
	    public override void Dispose()
	    {
			// Observer removal precedes base disposal so progress updates cannot reach a disposed
			// bar.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
