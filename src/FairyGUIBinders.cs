/*
 * Calls the BindAll of the game, global and teach binders, in that order.
 */
using FairyGUI;

public class FairyGUIBinders
{
	public FairyGUIBinders()
	{
	}

	public static void bindAll()
	{
		game.gameBinder.BindAll();
		global.globalBinder.BindAll();
		teach.teachBinder.BindAll();
	}
}
