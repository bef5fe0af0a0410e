/*
 * Keeps the open popup windows in a list whose last entry is the top. ShowPopup builds a window by
 * reflection from its configured name, sets it up and appends it, and every add or removal
 * renumbers the sorting orders. Each frame the input goes to one popup, found by scanning down
 * from the top. Closing plays an out transition first and disposes the window when it ends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FairyGUI;
using UnityEngine;

public class FUIPopupManager : SingletonManagerBase<FUIPopupManager>
{
	private List<FUIWindowBase> _popupStack;
	private int _startOrder;
	protected override void Awake()
	{
		base.Awake();
		// Every other member reads this list, so none of them can run before Awake.
		_popupStack = new List<FUIWindowBase>();
	}

	private void Update()
	{
		UpdateJoystick();
	}

	public T GetWindowById<T>(FUIWindowId id) where T : FUIWindowBase
	{
		FUIWindowBase window = GetWindow(id);
		if (window != null)
		{
			return (T)window;
		}
		return (T)null;
	}

	/// <summary>
	/// Scans from the bottom, so if the same id was shown twice the oldest window is returned.
	/// </summary>
	protected virtual FUIWindowBase GetWindow(FUIWindowId id)
	{
		for (int i = 0; i < _popupStack.Count; i++)
		{
			if (_popupStack[i].Id == id)
			{
				return _popupStack[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Reads focus from the configuration table, where UpdateJoystick reads the window's own
	/// WindowPO.
	/// </summary>
	public FUIWindowBase GetTopControlWindow()
	{
		for (int i = _popupStack.Count - 1; i >= 0; i--)
		{
			FUIWindowId windowId = _popupStack[i].Id;
			UIWindowPO strartUpPO = PropertyManager.GetInstance().GetPrototypeValue<UIWindowPO>((int)windowId);
			if (strartUpPO.focus == 0)
			{
				continue;
			}
			FUIWindowBase window = _popupStack[i];
			if (!window.IsShow())
			{
				continue;
			}
			return window;
		}
		return null;
	}

	/// <summary>
	/// A shown message box takes the input first. Else only the topmost popup that has focus and
	/// is visible receives input each frame. The loop stops after it.
	/// </summary>
	public virtual void UpdateJoystick()
	{
		if (Global.UpdateTextPopupBox())
		{
			return;
		}
		for (int i = _popupStack.Count - 1; i >= 0; i--)
		{
			FUIWindowId windowId = _popupStack[i].Id;
			FUIWindowBase window = _popupStack[i];
			UIWindowPO strartUpPO = window.WindowPO;
			if (strartUpPO.focus == 0)
			{
				continue;
			}
			if (!window.IsShow())
			{
				continue;
			}
			window.UpdateJoystick();
			break;
		}
	}

	/// <summary>
	/// Applies the same test as UpdateJoystick but only reports whether a popup would take the
	/// input.
	/// </summary>
	public bool IsPopupJoystick()
	{
		if (Global.IsTextPopupBox())
		{
			return true;
		}
		for (int i = _popupStack.Count - 1; i >= 0; i--)
		{
			FUIWindowId windowId = _popupStack[i].Id;
			FUIWindowBase window = _popupStack[i];
			UIWindowPO strartUpPO = window.WindowPO;
			if (strartUpPO.focus == 0)
			{
				continue;
			}
			if (!window.IsShow())
			{
				continue;
			}
			return true;
		}
		return false;
	}
	public void SetStartOrder(int orderId)
	{
		_startOrder = orderId;
	}
	public FUIWindowBase ShowPopup(FUIWindowId id)
	{
		return CreateWindow(id, -1);
	}
	/// <summary>
	/// The window type must declare a parameterless static CreateWindow, since Invoke gets no
	/// target and no arguments. Id is set before LoadUW because LoadUW looks up its configuration
	/// by that id. The window joins the list last so the renumbering includes it.
	/// </summary>
	private FUIWindowBase CreateWindow(FUIWindowId id, int childIndex)
	{
		UIWindowPO windowPO = PropertyManager.GetInstance().GetPrototypeValue<UIWindowPO>((int)id);
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
		Type type = FUIManager.FUIWindowType(windowPO.name);
		MethodInfo mi = type.GetMethod("CreateWindow", flags);
		object returnValue = mi.Invoke(null, null);
		FUIWindowBase panel = (FUIWindowBase)returnValue;
		FUIEventManager.GetInstance().RegisterWindow(panel);
		panel.WindowPO = windowPO;
		panel.Id = id;
		panel.SetChildIndex(childIndex);
		panel.InitOnAwake();
		panel.LoadUW();
		panel.GetFuiWindow().MakeFullScreen();
		AddPopup(panel);
		return panel;
	}

	private void AddPopup(FUIWindowBase window)
	{
		_popupStack.Add(window);
		this.SyncSortingOrder();
	}

	/// <summary>
	/// now=true skips the out transition. Removal is deferred until the transition ends, and the
	/// window's index is looked up at that time. A window no longer in the stack is skipped.
	/// </summary>
	public void ClosePopup(FUIWindowBase window, bool now = false)
	{
		if (hasAnyPopup)
		{
			for (int i = _popupStack.Count - 1; i >= 0; i--)
			{
				FUIWindowBase win = _popupStack[i];
				if (win == window)
				{
					this.OutPopAction(win, () =>
					{
						this.DisposePopupWindow(win);
					}, now);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Renumbering after removal closes the gap: with a base of 10, start 0 and three windows at
	/// 10, 11 and 12, removing the middle one leaves 10 and 11.
	/// </summary>
	private void DisposePopupWindow(FUIWindowBase window)
	{
		int stackIndex = _popupStack.IndexOf(window);
		if (stackIndex < 0)
		{
			return;
		}
		_popupStack.RemoveAt(stackIndex);
		window.DisposeWindow();
		this.SyncSortingOrder();
	}
	/// <summary>
	/// Plays OUT forward, or else IN in reverse, or else runs the action at once.
	/// </summary>
	private void OutPopAction(FUIWindowBase window, Action action, bool isNow)
	{
		if (isNow)
		{
			action();
			return;
		}
		Transition trans = window.GetFuiWindow().GetTransition("OUT");
		if (trans != null)
		{
			trans.Play(() => { action(); });
		}
		else
		{
			trans = window.GetFuiWindow().GetTransition("IN");
			if (trans != null)
			{
				trans.PlayReverse(() => { action(); });
			}
			else
			{
				action();
			}
		}
	}

	public void CloseTop()
	{
		if (hasAnyPopup)
		{
			FUIWindowBase top = _popupStack[_popupStack.Count - 1];
			this.ClosePopup(top);
		}
	}

	/// <summary>
	/// Disposes every window at once with no transitions and no renumbering. Callbacks of
	/// transitions still running then find their windows gone and do nothing.
	/// </summary>
	public void ClosePopups()
	{
		for (int i = _popupStack.Count - 1; i >= 0; i--)
		{
			FUIWindowBase win = _popupStack[i];
			win.DisposeWindow();
		}
		_popupStack.Clear();
	}

	public bool hasAnyPopup
	{
		get { return _popupStack.Count > 0; }
	}

	/// <summary>
	/// Every window is numbered from the first window's configured sortingOrder, not its own: with
	/// 100 there and a start order of 5, the windows get 105, 106 and 107.
	/// </summary>
	private void SyncSortingOrder()
	{
		for (int i = 0; i < _popupStack.Count; i++)
		{
			FUIWindowBase first = _popupStack[0];
			FUIWindowBase window = _popupStack[i];
			window.SetSortingOrder(first.WindowPO.sortingOrder + _startOrder + i);
		}
	}
}
