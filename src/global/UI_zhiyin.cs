/*
 * Binds package item zhiyin, exposing only its first transition and no child fields. Dispose
 * unregisters from NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_zhiyin : GComponent
    {
		public const string URL = "ui://2ubyok8otwvi66";

		public Transition t_12321321;

		public UI_zhiyin()
		{
		}

		public static UI_zhiyin CreateInstance()
		{
			return (UI_zhiyin)UIPackage.CreateObject("global", "zhiyin");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This requires the item to define at least one transition.
			t_12321321 = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
