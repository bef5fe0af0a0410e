/*
 * Wraps Btn_zuoyuu, a plain component rather than a button, holding a UI_Btn_wangyou and a
 * UI_Btn_wangzuo that are resolved by child index after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using global;

namespace game
{
	public class UI_Btn_zuoyuu : GComponent
	{
		public const string URL = "ui://8y1sjbkpfbzi31";

		public UI_Btn_wangyou m_Btn_you;
		public UI_Btn_wangzuo m_Btn_zuo;
		

		public UI_Btn_zuoyuu()
		{
        }

		public static UI_Btn_zuoyuu CreateInstance()
		{
			return (UI_Btn_zuoyuu)UIPackage.CreateObject("game", "Btn_zuoyuu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Child 0 is m_Btn_you and child 1 is m_Btn_zuo; swapping their order in the package
            // breaks both casts.
            m_Btn_you = (UI_Btn_wangyou)GetChildAt(0);
            m_Btn_zuo = (UI_Btn_wangzuo)GetChildAt(1);
        }
		


        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
