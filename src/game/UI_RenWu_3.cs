/*
 * Binds no children or transitions. ConstructFromXML only runs the base build, and Dispose still
 * unregisters from the default NotificationCenter.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_RenWu_3 : GComponent
	{
		public const string URL = "ui://8y1sjbkps0l65w";

		public static UI_RenWu_3 CreateInstance()
		{
			return (UI_RenWu_3)UIPackage.CreateObject("game", "RenWu_3");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
