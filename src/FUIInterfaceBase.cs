/*
 * Builds a screen from the child windows listed in its UIInterfacePO config. AwakeBase runs
 * InitOnAwake first, then loads the config by _interFaceId and asks FUIManager to show each listed
 * window, so _interFaceId must be set by then. Showing, hiding and disposing toggle or destroy
 * this GameObject and forward to FUIManager for each configured window id. UpdateJoystick hands
 * input to the last-listed window that is focusable and shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class FUIInterfaceBase : DynamicScriptBase
{
    protected FUIInterfaceId _interFaceId;
    protected UIInterfacePO _po;
    /// <summary>
    /// Set after the first Start, so OnStart reruns ReStart only when the interface is reopened
    /// after that point.
    /// </summary>
    private bool _isReStart;

    protected  List<FUIWindowBase> _childWindows = new List<FUIWindowBase>();
    public List<FUIWindowBase> ChildWindows
    {
        get{ return _childWindows; }
    }

    public FUIInterfaceId InterFaceId
    {
        get{ return _interFaceId ; }
    }

    void Start()
    {
         ReStart();
        _isReStart = true;
    }

    public void OnStart()
    {
        if(_isReStart)
        {
            ReStart();
        }
    }

    protected override void AwakeBase()
    {
        InitOnAwake();
        base.AwakeBase();
        //根据策划需求需求，生成页面
        DllManager dllManager = SingletonManagerBase<DllManager>.GetInstance();
        BindingCompent(dllManager);
        CreateInterface();
    }

    public virtual void InitOnAwake()
    {
        
    }

    // 按照策划生成Interface
    protected void CreateInterface()
    {
        //生成子Window,并做排序
        _po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int) _interFaceId);
        if(_po == null )
        {
            FUIManagerBase.DebugInterfaceLog(_interFaceId,"Interface创建失败");
            return;
        }

        ShowWindows();
    }

    public void UpdateWindowsActivity()
    {
        if(_po == null )
        {
            FUIManagerBase.DebugInterfaceLog(_interFaceId,"Interface检测失败");
            return;
        }
        ShowWindows();
    }

  

    //显示在屏幕上
    public void ShowInterface()
    {
        gameObject.SetActive(true);
        ShowWindows();
    }
    
    //从屏幕隐藏
    public void HideInterface()
    {
        gameObject.SetActive(false);
        HideWindows();
    }

    //销毁Interface
    public void DisposeInterface()
    {
        // Unity's Destroy takes effect at the end of the frame, so DisposeWindows below still runs
        // on live windows.
        UnityEngine.Object.Destroy(gameObject);
        DisposeWindows();
    }

    //展示子窗口
    private void ShowWindows()
    {
        // Id 0 marks an empty slot. FUIManager.ShowWindow returns a window only when it creates
        // one, so showing an interface again adds no duplicates to _childWindows.
        int count = _po.windowIds.Count;
        for(int i=0 ;i <count ;i++)
        {
            int windowId = _po.windowIds[i];

            if(windowId == 0 )
            {
                continue;
            }

            FUIWindowBase window = FUIManager.Instance.ShowWindow((FUIWindowId)windowId);
            if(window != null )
            {
                _childWindows.Add(window);
            }
        }
    }

    private void HideWindows()
    {
        // Zero ids are not skipped here; FUIManager.HideWindow only logs an id it does not hold.
        int count = _po.windowIds.Count;
        for(int i = 0; i < count ;i++)
        {
            int windowId = _po.windowIds[i];
            FUIManager.Instance.HideWindow((FUIWindowId)windowId);
        }
    }

    private void DisposeWindows()
    {
        int count = _po.windowIds.Count;
        for(int i = 0; i < count ;i++)
        {
            int windowId = _po.windowIds[i];
            FUIManager.Instance.DisposeWindows((FUIWindowId)windowId);
        }
        // Cleared because each configured window has just been disposed and removed from
        // FUIManager.
        _childWindows.Clear();
    }

    public virtual void ReStart()
    {}

    public virtual void ReAwake()
    {}

    void Update()
    {
        OnUpdate();
    }

    /// <summary>
    /// Scans ids from last to first and gives input to the first window whose config sets focus and
    /// that is shown. For example, with ids [2, 7] both focusable and shown, window 7 gets input.
    /// Returns false when no window qualifies.
    /// </summary>
    public virtual bool UpdateJoystick()
    {
        int len = _po.windowIds.Count;
        for(int i= len-1 ;i>=0 ;--i)
        {
            int windowId = _po.windowIds[i];
            if(windowId == 0 )
            {
                continue;
            }

            FUIWindowBase fuiBase = FUIManager.Instance.GetWindowById<FUIWindowBase>((FUIWindowId)windowId);
            UIWindowPO windowPo = fuiBase.WindowPO;
            if(windowPo.focus == 0)
            {
               continue; 
            }

            if(fuiBase.IsShow() == false)
            {
                continue;
            }
            fuiBase.UpdateJoystick();
            return true;
        }

        return false;
    }

    public virtual void OnUpdate()
    {

    }
}
