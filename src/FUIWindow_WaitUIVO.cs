using UnityEngine;
using game;
using DG.Tweening;
using FairyGUI;

public class FUIWindow_WaitUIVO : FUIWindowBase
{
	protected UI_WaitUI _fui;

	public FUIWindow_WaitUIVO()
	{
	}

	public override void ReStart()
	{
		base.ReStart();
		// Playing only when idle keeps a reopen from restarting the spinner; -1 loops it.
		if (!_fui.m_comWaitIcon.t_ani_start.playing)
		{
			_fui.m_comWaitIcon.t_ani_start.Play(-1, 0, null);
		}


	}

	/// <summary>
	/// The wait popup takes the remote's keys, so that none reaches a window under it, and acts on
	/// none.
	/// </summary>
	protected override void UpdateKey()
	{
	}

	new
	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		UI_WaitUI win =  UI_WaitUI.CreateInstance();
		GRoot.inst.AddChild(win);
		FUIWindow_WaitUIVO u=win.displayObject.gameObject.AddComponent<FUIWindow_WaitUIVO>();
		u.SetWindow(win);
		return u;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_WaitUI)window;
	}
}
