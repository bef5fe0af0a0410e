using FairyGUI;

using System;
using UIWorld;
using UnityEngine;

/// <summary>
/// Base for every FairyGUI window: keeps the window's GComponent, its focus-control data for
/// keyboard and gamepad, and plays the IN and OUT transitions. Subclasses hook in through the
/// virtual methods instead of Unity's callbacks.
/// </summary>
public class FUIWindowBase : MonoBehaviour
{
	protected UIWindowPO _windowPO;
	protected Transform _thisTransform;
	protected GComponent _fUIWindow;
	protected FUIWindowId _id;
	protected int _childIndex;
	private bool _isReStart;
	private Action<string, string> _eventBtnFinishDel;
	/// <summary>
	/// While true, UpdateJoystick ignores all input. The transitions set it so that keys pressed
	/// mid-animation are not acted on.
	/// </summary>
	protected bool _lockJoystack = false;
	protected UWForFUIContorlData _ctrlData;
	protected Action _globalPressB;
	#region getter and setter
	public FUIWindowId Id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}
	public UIWindowPO WindowPO
	{
		get
		{
			return _windowPO;
		}
		set
		{
			_windowPO = value;
		}
	}
	public Action<string, string> EventBtnFinishDel
	{
		get
		{
			return _eventBtnFinishDel;
		}
		set
		{
			_eventBtnFinishDel = value;
		}
	}
	#endregion
	#region public
	public void LockJoystack()
	{
		_lockJoystack = true;
	}

	public void UnLockJoystack()
	{
		_lockJoystack = false;
	}
	#endregion
	protected void Awake()
	{
		_thisTransform = this.transform;
		this.ReAwake();
	}

	/// <summary>
	/// Runs ReStart and the IN transition once, the first time. After that, OnStart repeats them
	/// when the window is shown again. Each time, the focus is set after ReStart, which shows the
	/// window's buttons as they are.
	/// </summary>
	private void Start()
	{
		this.ReStart();
		if (_ctrlData != null)
		{
			_ctrlData.SetDefaultFocus();
		}
		this.OnAnimationIn();
		_isReStart = true;
	}

	private void Update()
	{
		this.OnUpdate();
	}

	protected virtual void OnUpdate()
	{
	}

	public void OnStart()
	{
		// Stays false until Start has run, so calling OnStart before the first frame does nothing
		// and the IN transition cannot play twice.
		if (_isReStart)
		{
			this.ReStart();
			if (_ctrlData != null)
			{
				_ctrlData.SetDefaultFocus();
			}
			this.OnAnimationIn();
		}
	}

	public virtual void SetChildIndex(int childIndex)
	{
		_childIndex = childIndex;
		// A negative index leaves the window where GRoot placed it. ShowPopup always passes -1.
		if (childIndex > -1)
		{
			GRoot.inst.SetChildIndex(_fUIWindow, childIndex);
		}
	}

	public virtual void SetSortingOrder(int order)
	{
		_fUIWindow.sortingOrder = order;
	}

	public virtual void InitOnAwake()
	{
	}

	public virtual void ReStart()
	{
	}

	public virtual void ReAwake()
	{
	}

	public virtual void SetWindow(GComponent window)
	{
		_fUIWindow = window;
	}

	public virtual bool IsShow()
	{
		return _fUIWindow.visible;
	}

	public GComponent GetFuiWindow()
	{
		return _fUIWindow;
	}

	public virtual void ReShow()
	{
	}

	public virtual void ShowWindow()
	{
		_fUIWindow.visible = true;
	}

	public virtual void HideWindow()
	{
		_fUIWindow.visible = false;
	}

	/// <summary>
	/// Unregisters from the event manager and notification center before disposing, so neither one
	/// is left holding a reference to a dead window.
	/// </summary>
	public virtual void DisposeWindow()
	{
		FUIEventManager.GetInstance().LogoutWindow(this);
		NotificationCenter.DefaultCenter().RemoveObserver(this);
		_fUIWindow.Dispose();
	}
	public Action GlobalPressB
	{
		set
		{
			_globalPressB = value;
		}
	}
	/// <summary>
	/// Builds the focus graph only for windows whose prototype has focus set. If focus is 0 or the
	/// UW_&lt;name&gt; graph asset fails to load, _ctrlData stays null and UpdateJoystick skips
	/// this window.
	/// </summary>
	public virtual void LoadUW()
	{
		UIWindowPO windowPO = PropertyManager.GetInstance().GetPrototypeValue<UIWindowPO>((int)_id);
		if (windowPO.focus == 0)
		{
			return;
		}

		UWGraph con = ResourceManagerCenter.GetInstance().LoadAssetToMemory<UWGraph>("UWCtrl/UW_" + windowPO.name, string.Empty, ResourceScope.All);
		if (con == null)
		{
			return;
		}
		_ctrlData = UWForFUIContorlData.CreateControlData(con);
		// These delegates must be wired before SetDefaultFocus, because setting the first focus
		// may already call ChangeFocus.
		_ctrlData.changeFocusDel = ChangeFocus;
		_ctrlData.eventBtn = EventBtn;
		_ctrlData.btnVisible = BtnVisible;
		_ctrlData.moveFocusFinishDel = MoveFinish;

		_eventBtnFinishDel = EventBtnFinish;
	}

	private void EventFinishDel(string containerName, string btnName)
	{
		if (_eventBtnFinishDel != null)
		{
			_eventBtnFinishDel(containerName, btnName);
		}
	}
	#region virtual
	protected virtual void MoveFinish(string containerName, string btnName)
	{
	}
	protected virtual void EventBtnFinish(string containerName, string btnName)
	{
	}
	/// <summary>
	/// The remote reaches and presses only what a finger could tap: the button that a forced event
	/// of that name presses, shown with all its parents and touchable.
	/// </summary>
	protected virtual bool BtnVisible(string containerName, string btnName)
	{
		FUIEventCallBack btn = FUIEventManager.GetInstance().SearchForceBtn(btnName);
		for (GObject o = btn == null ? null : btn.sender; o != null; o = o.parent)
		{
			if (!o.visible || !o.touchable)
			{
				return false;
			}
		}
		return true;
	}
	protected virtual void ChangeFocus(string containerName, string btnName, bool isFocus)
	{
		if (isFocus)
		{
			Debug.Log("打开焦点:" + containerName + "|" + btnName);
		}
		else
		{
			Debug.Log("关闭焦点:" + containerName + "|" + btnName);
		}
	}
	/// <summary>
	/// Fires the button's configured event on the FairyGUI object. IsForceEvent blocks a button
	/// that BtnVisible refuses (a subclass may block more), and then EventBtnFinish is not called.
	/// </summary>
	protected virtual void EventBtn(string containerName, string btnName)
	{
		UWForFUIContainer container = _ctrlData.GetContainerByName(containerName);
		UWForFUIButton btnData = container.GetBtnByName(btnName);
		string e = btnData.eventName;
		GObject fuiObj = GetFocusObject(container.name, btnData.name);
		if (IsForceEvent(container.name, btnData.name))
		{
			Debug.Log("焦点事件:" + containerName + "|" + btnName);
			FUIEventManager.GetInstance().ForceEvent(e, fuiObj);
			EventFinishDel(containerName, e);
		}
		else
		{
			Debug.Log("焦点事件拦截:" + containerName + "|" + btnName);
		}
	}
	protected virtual GObject GetFocusObject(string containerName, string btnName)
	{
		return null;
	}
	protected virtual bool IsForceEvent(string containerName, string btnName)
	{
		return BtnVisible(containerName, btnName);
	}

	/// <summary>
	/// Same flow as EventBtn, but for the currently focused button. It passes the button's
	/// configured eventName as the event name.
	/// </summary>
	protected virtual void FocusEvent()
	{
		UWForFUIContainer container = _ctrlData.GetContainerByName(_ctrlData.curContainerName);
		string e = container.GetBtnByName(_ctrlData.GetCutBtnName(_ctrlData.curContainerName)).eventName;
		if (IsForceEvent(_ctrlData.curContainerName, _ctrlData.GetCutBtnName(_ctrlData.curContainerName)))
		{
			GObject fuiObj = GetFocusObject(_ctrlData.curContainerName,_ctrlData.GetCutBtnName(_ctrlData.curContainerName));
			FUIEventManager.GetInstance().ForceEvent(e, fuiObj);
			EventFinishDel(_ctrlData.curContainerName, e);
		}
		else
		{
			Debug.Log("焦点事件拦截:" + _ctrlData.curContainerName +"|"+ 
				_ctrlData.GetCutBtnName(_ctrlData.curContainerName));
		}
	}
	#endregion

	/// <summary>
	/// A window takes keys once its Start has run ReStart, so a popup opened by a key this frame
	/// does not take the same key.
	/// </summary>
	public void UpdateJoystick()
	{
		if (_ctrlData == null || !_isReStart)
		{
			return;
		}
		if (_lockJoystack)
		{
			return;
		}
		this.UpdateKey();
	}

	/// <summary>
	/// Lockout in seconds after a direction change. It uses unscaled time, so it still runs out
	/// while the game is paused with timeScale at 0.
	/// </summary>
	private const float DELAY_KEY_TIME = 0.2f;
	private void SetDelayKeyDir()
	{
		_isDelayKeyDir = true;
		_delayKeyDirTime = DELAY_KEY_TIME;
	}
	private bool _isDelayKeyDir;
	private float _delayKeyDirTime;
	private void UpdateKeyDir()
	{
		_delayKeyDirTime -= Time.unscaledDeltaTime;
		if (_delayKeyDirTime < 0f)
		{
			_isDelayKeyDir = false;
		}
	}
	/// <summary>
	/// The joystick's direction keys move the focus, each move followed by the lockout; A or the
	/// centre key presses the focused button, and B or Escape acts as back.
	/// </summary>
	protected virtual void UpdateKey()
	{
		//方向键
		UpdateKeyDir();
		if (_isDelayKeyDir)
		{
			return;
		}
		if (BXJoystick.GetButtonDown(BXJoyConst.KEY_PAD_UP))
		{
			SetDelayKeyDir();
			PressUPLogic();
		}
		else if (BXJoystick.GetButtonDown(BXJoyConst.KEY_PAD_DOWN))
		{
			SetDelayKeyDir();
			PressDOWNLogic();
		}
		else if (BXJoystick.GetButtonDown(BXJoyConst.KEY_PAD_LEFT))
		{
			SetDelayKeyDir();
			PressLEFTLogic();
		}
		else if (BXJoystick.GetButtonDown(BXJoyConst.KEY_PAD_RIGHT))
		{
			SetDelayKeyDir();
			PressRIGHTLogic();
		}
		else if (BXJoystick.GetButtonDown(BXJoyConst.KEY_A) || BXJoystick.GetButtonDown(BXJoyConst.KEY_ENTER))
		{
			PressALogic();
		}
		else if (Input.GetKeyDown(KeyCode.Escape) || BXJoystick.GetButtonDown(BXJoyConst.KEY_B))
		{
			PressBLogic();
		}
	}
	protected virtual void PressUPLogic()
	{
		this.MoveFocusV(true);
	}

	protected virtual void PressDOWNLogic()
	{
		this.MoveFocusV(false);
	}

	protected virtual void PressLEFTLogic()
	{
		this.MoveFocusH(true);
	}

	protected virtual void PressRIGHTLogic()
	{
		this.MoveFocusH(false);
	}

	protected virtual void MoveFocusV(bool isUP)
	{
		if (isUP)
		{
			this._ctrlData.MoveFocusDir(UWLinkPinDir.Top);
		}
		else
		{
			this._ctrlData.MoveFocusDir(UWLinkPinDir.Bottom);
		}
	}

	protected virtual void MoveFocusH(bool isLeft)
	{
		if (isLeft)
		{
			this._ctrlData.MoveFocusDir(UWLinkPinDir.Left);
		}
		else
		{
			this._ctrlData.MoveFocusDir(UWLinkPinDir.Right);
		}
	}

	protected virtual void PressALogic()
	{
		this.FocusEvent();
	}

	/// <summary>
	/// Calls the global B callback first; then a popup closes itself, and a screen goes back
	/// through OnAnimationOut.
	/// </summary>
	protected virtual void PressBLogic()
	{
		if (_globalPressB != null)
		{
			_globalPressB();
		}
		if (FUIPopupManager.GetInstance().GetWindowById<FUIWindowBase>(_id) == this)
		{
			LockJoystack();
			FUIPopupManager.GetInstance().ClosePopup(this);
			return;
		}
		this.OnAnimationOut();
	}

	protected virtual void PressXLogic()
	{

	}

	protected virtual void PressMenuLogic()
	{

	}

	protected virtual void PressNum1()
	{

	}
	public virtual void OnAnimationIn()
	{
		Transition trans = _fUIWindow.GetTransition("IN");
		// Full-screen and notched displays use the XIN transition in place of IN, when the window
		// defines one.
		if(Global.isQuanMian() || Global.isLiuHai())
		{
			trans = _fUIWindow.GetTransition("XIN");
		}
		if (trans != null)
		{
			LockJoystack();
			trans.Play(()=>{UnLockJoystack();}  );
		}
	}
	/// <summary>
	/// Goes back through FUIManager only after the animation ends. If there is no OUT, it plays IN
	/// in reverse, and with neither it goes back at once. Input stays locked from then on.
	/// </summary>
	public virtual void OnAnimationOut()
	{
		Transition trans = _fUIWindow.GetTransition("OUT");
		if (trans != null)
		{
			LockJoystack();
			trans.Play(()=> { FUIManager.Instance.BackInterface(); } );
		}
		else
		{
			trans = _fUIWindow.GetTransition("IN");
			if(trans != null)
			{
				LockJoystack();
				trans.PlayReverse(() => { FUIManager.Instance.BackInterface(); });
			}
			else
			{
				FUIManager.Instance.BackInterface();
			}
		}
	}
}
