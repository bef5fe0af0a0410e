/*
 * Wraps the Btn_dakai button from the "game" package. CreateInstance builds it, then
 * ConstructFromXML caches its controller and two children by position, and Dispose unhooks it from
 * notifications before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Btn_dakai : GButton
	{
		public const string URL = "ui://8y1sjbkprylx57";

		public Controller c_button;
		public GImage m_Btn_anniu;
		public GTextField m_title;
		

		public UI_Btn_dakai()
		{
        }

		public static UI_Btn_dakai CreateInstance()
		{
			return (UI_Btn_dakai)UIPackage.CreateObject("game", "Btn_dakai");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            // Index order must match the authored layout, because a mismatch makes these casts
            // throw.
            c_button = GetControllerAt(0);
            m_Btn_anniu = (GImage)GetChildAt(0);
            m_title = (GTextField)GetChildAt(1);
        }
		


        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
