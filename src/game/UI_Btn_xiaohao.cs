/*
 * Wraps the Btn_xiaohao button. CreateInstance loads it from the "game" package and casts it, and
 * ConstructFromXML fills the typed fields once base construction has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Btn_xiaohao : GButton
	{
		public const string URL = "ui://8y1sjbkpw9mh5a";

		public Controller c_button;
		public GImage m_Btn_anniu;
		public UI_anniu_WZ_TB m_xiaohao;
		

		public UI_Btn_xiaohao()
		{
        }

		public static UI_Btn_xiaohao CreateInstance()
		{
			return (UI_Btn_xiaohao)UIPackage.CreateObject("game", "Btn_xiaohao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_Btn_anniu = (GImage)GetChildAt(0);
            // Child 1 must be a UI_anniu_WZ_TB, otherwise this cast throws InvalidCastException.
            m_xiaohao = (UI_anniu_WZ_TB)GetChildAt(1);
        }
		


        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
