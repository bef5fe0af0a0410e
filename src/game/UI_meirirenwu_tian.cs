/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_meirirenwu_tian : FairyGUI.GComponent
	{
		public const string URL = "ui://8y1sjbkpeq7o5g";

		/// <summary>
		/// Four images at positions 0 to 3 come first, followed by text and loader fields; all are
		/// public and are filled only in ConstructFromXML.
		/// </summary>
		public FairyGUI.GImage m_kelingqu;
		public FairyGUI.GImage m_lingwan;
		public FairyGUI.GImage m_zhengchang;
		public FairyGUI.GImage m_waifaguang;
		public FairyGUI.GTextField m_title;
		public FairyGUI.GTextField m_Text_Num2;
		public FairyGUI.GLoader m_Loader_icon2;
		public FairyGUI.GTextField m_Text_num1;
		public FairyGUI.GLoader m_Loader_icon1;
		
		public FairyGUI.Transition t_Ani_One;
		public FairyGUI.Transition t_Ani_Two;
		public FairyGUI.Transition t_Ani_Finish;
		
		public UI_meirirenwu_tian()
		{

		}
	
		public static UI_meirirenwu_tian CreateInstance()
		{
			return (UI_meirirenwu_tian)FairyGUI.UIPackage.CreateObject("game","meirirenwu_tian");
		}
	
		/// <summary>
		/// Every child from 0 to 9 except 7 gets a field in position order, and the three
		/// transitions come from indexes 0 to 2. A child added before position 9 in the editor
		/// shifts the later casts, which then throw or bind the wrong object.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_kelingqu = (FairyGUI.GImage)GetChildAt(0);
			m_lingwan = (FairyGUI.GImage)GetChildAt(1);
			m_zhengchang = (FairyGUI.GImage)GetChildAt(2);
			m_waifaguang = (FairyGUI.GImage)GetChildAt(3);
			m_title = (FairyGUI.GTextField)GetChildAt(4);
			m_Text_Num2 = (FairyGUI.GTextField)GetChildAt(5);
			m_Loader_icon2 = (FairyGUI.GLoader)GetChildAt(6);
			m_Text_num1 = (FairyGUI.GTextField)GetChildAt(8);
			m_Loader_icon1 = (FairyGUI.GLoader)GetChildAt(9);
			t_Ani_One = GetTransitionAt(0);
			t_Ani_Two = GetTransitionAt(1);
			t_Ani_Finish = GetTransitionAt(2);
		}
	
	    /// <summary>
	    /// Unregisters from the default notification center before the base teardown, so posted
	    /// notifications cannot reach a disposed instance.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
