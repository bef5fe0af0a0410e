/*
 * Binds package item anniu_tanhao_1. It has no child fields, only its first transition, and it
 * unregisters from NotificationCenter when disposed.
 */
namespace @global
{
    using FairyGUI;

    public class UI_anniu_tanhao_1 : GComponent
    {
		public const string URL = "ui://2ubyok8okczr82";

		public Transition t_huangdong;

		public UI_anniu_tanhao_1()
		{
		}

		public static UI_anniu_tanhao_1 CreateInstance()
		{
			return (UI_anniu_tanhao_1)UIPackage.CreateObject("global", "anniu_tanhao_1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Transitions are indexed separately from children.
			t_huangdong = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
