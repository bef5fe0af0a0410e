/*
 * Central controller for interfaces and windows, reachable through Instance once AwakeBase has
 * run. _lastInterfaceId is a navigation stack: its last entry is the current interface and the
 * entry before it is the previous one. ShowInterface pushes and opens; BackInterface pops, hides
 * the current interface and reopens the previous one. Opening reuses an existing instance or
 * instantiates its prefab under _root. Windows are created by reflection from their config name
 * and registered with FUIEventManager. Each frame, Update routes joystick input to the Teach
 * interface, then popups, then the current interface, then any other.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FairyGUI;
using UnityEngine;

public class FUIManager : FUIManagerBase
{
    public delegate bool AutoChangeSceneDel(FUIInterfaceId fid);

    /// <summary>
    /// Set in AwakeBase; null until a FUIManager has awakened.
    /// </summary>
    private static FUIManager _instance;
    public static FUIManager Instance
    {
        get { return _instance; }
    }

    //开启Interface界面的钩子
    private OpenInterfaceDefDel _openInterfaceDel;
    public OpenInterfaceDefDel OpenInterfaceDel
    {
        get{ return _openInterfaceDel; }
        set{ _openInterfaceDel = value; }
    }

    // 进入页面成功，且界面切换的客户回调
    public delegate void OpenInterfaceDefDel(FUIInterfaceId fid);

    /// <summary>
    /// 自动化切换页后，客户化回调。
    /// </summary>
    private AutoChangeSceneDel _autoChangeSceneDelegate;
    public AutoChangeSceneDel AutoChangeSceneDelegate
    {
        get { return _autoChangeSceneDelegate;}
        set{ _autoChangeSceneDelegate = value; }
    }

    /// <summary>
    /// Invoked after the button's own delegate for every Custom button event.
    /// </summary>
    public delegate void ContinueCustomEventDel(UIBtnEventPO po);
    private ContinueCustomEventDel _callCustomEvent;
    public ContinueCustomEventDel CallCustomEvent
    {
        get{ return _callCustomEvent; }
        set{ _callCustomEvent = value; }
    }

    //inteface
    public List<FUIInterfaceId> _lastInterfaceId = new List<FUIInterfaceId>();
    /// <summary>
    /// Passed to each window as CreateWindow builds it.
    /// </summary>
    protected Action _globalPressB;
    public Action GlobalPressB
    {
        get{return _globalPressB;}
        set{_globalPressB = value;}
    }

    protected override void AwakeBase()
    {
        base.AwakeBase();
        _instance = this;
    }

    private void AddLastInterface(FUIInterfaceId id)
    {
        // Loading never enters the history, so BackInterface never returns to it. Duplicates are
        // kept, for example Main, Shop, Main.
        if(id == FUIInterfaceId.Loading)
        {
            return;
        }
        _lastInterfaceId.Add(id);
    }

    public void ClearLastInterface()
    {
        _lastInterfaceId.Clear();
    }

    

    public void AddCustomLastInterfaceId(FUIInterfaceId id)
    {
         AddLastInterface(id);
    }

    //MainMenuInterface
    public FUIInterfaceId GetCurInterface()
    {
        // An empty history yields InterfaceId_Invaild.
        if(_lastInterfaceId.Count == 0 )
        {
            return FUIInterfaceId.InterfaceId_Invaild;
        }
        return _lastInterfaceId[_lastInterfaceId.Count-1];
    }


    public FUIInterfaceId GetLastInterface()
    {
        int count = _lastInterfaceId.Count;

        // A history of [Main, Shop] gives Main; fewer than two entries gives InterfaceId_Invaild.
        if(count < 2 )
        {
            return FUIInterfaceId.InterfaceId_Invaild;
        }
        FUIInterfaceId typeId = _lastInterfaceId[count - 2 ];
        return typeId;
    }

    public void  BackInterface()
    {
        int count = _lastInterfaceId.Count;
        if(count < 2 )
        {
            return;
        }

        // Both ids are read before the pop. For example, [Main, Shop, Bag] hides Bag and reopens
        // Shop, leaving [Main, Shop]. The reopen does not push again.
        FUIInterfaceId curInterfaceId = GetCurInterface();
        FUIInterfaceId lastInterfaceId = GetLastInterface();
        _lastInterfaceId.RemoveAt(count-1);
        HideInterface(curInterfaceId);
        AutoChangeSceneInterface(lastInterfaceId);
    }

    private void AutoChangeSceneInterface(FUIInterfaceId typeId)
    {
        // A delegate that returns true takes over the switch, so OpenInterface and its hook are
        // skipped.
        if( _autoChangeSceneDelegate != null && _autoChangeSceneDelegate(typeId))
        {
            return;
        }
        OpenInterface(typeId);
    }

    public void AutoForceOpenInterface( FUIInterfaceId typeId)
    {
        // Pushes and opens directly, bypassing AutoChangeSceneDelegate.
        AddLastInterface(typeId);
        OpenInterface(typeId);
    }

    private void OpenInterface( FUIInterfaceId typeId )
    {
        // IsShowInterface means an instance exists, visible or not. An existing instance is
        // re-initialized; otherwise its prefab is instantiated.
        if(IsShowInterface(typeId))
        {
            InitInterface(GetInterface(typeId));
        }else
        {
            CreateInterface(typeId);
        }

        // The hook fires in both cases, including when CreateInterface found no prefab.
        if(_openInterfaceDel!=null)
        {
            _openInterfaceDel(typeId);
        }
    }

    public void ShowInterface(FUIInterfaceId typeId)
    {
        AddLastInterface(typeId);
        AutoChangeSceneInterface(typeId);
    }

    /// <summary>
    /// 隐藏某个Interface
    /// </summary>
    /// <param name="typeId"></param>
    public void HideInterface(FUIInterfaceId typeId)
    {
        // Hiding keeps the instance registered and leaves the history untouched.
        if(IsShowInterface(typeId))
        {
            FUIInterfaceBase intfB = GetInterface( typeId);
            intfB.HideInterface();
            return;
        }
        DebugInterfaceLog(typeId,"未找到需要隐藏的Interface");
    }

    /// <summary>
    /// 销毁某个Interface
    /// </summary>
    /// <param name="typeId"></param>
    public void DisposeInterface(FUIInterfaceId typeId)
    {
        if(IsShowInterface(typeId))
        {
            FUIInterfaceBase intfB = GetInterface(typeId);
            intfB.DisposeInterface();

            RemoveInterface(typeId);
        }else
        {
            DebugInterfaceLog(typeId,"未找Interface");
        }

        // Runs whether or not an instance was found; the history is not changed.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 根据配置生成界面
    /// </summary>
    private void CreateInterface(FUIInterfaceId typeId )
    {
        UIInterfacePO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)typeId);
        // Uses the same folder prefix as FUIPath.UIPrefabPath.
        string path = "UIInterface/" + po.interfacePath;
        GameObject prefab = (GameObject) SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(path,string.Empty,ResourceScope.All);

        if(prefab == null )
        {
            Debug.LogError("type:" + typeId +",未定义预设 | " + (int)typeId);
            return;
        }

        GameObject interfaceOb  = GameObject.Instantiate(prefab );
        interfaceOb.transform.SetParent(_root);
        var interfaceB = interfaceOb.GetComponent<FUIInterfaceBase>();
        // Registered under the caller's id, not the prefab's own InterFaceId.
        AddInterface(typeId,interfaceB);
    }

    /// <summary>
    /// 打开Interface
    /// </summary>
    private void InitInterface(FUIInterfaceBase intf)
    {
        intf.UpdateWindowsActivity();
        intf.ShowInterface();
        intf.ReAwake();
        intf.OnStart();
    }

        /// <summary>
    /// 根据Id获取界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public T GetInterfaceById<T>(FUIInterfaceId typeId ) where T : FUIInterfaceBase
    {
        FUIInterfaceBase fb = GetInterface(typeId);
        if(fb != null)
        {
            // The cast throws InvalidCastException if the instance is not a T; an absent id gives
            // null.
            return (T) fb;
        }

        return  default(T);
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    /// <param name="id"></param>
    public FUIWindowBase ShowWindow(FUIWindowId id , int childIndex = -1)
    {
        // Returns the window only when it is newly created. An existing window is re-initialized
        // and null is returned, so FUIInterfaceBase adds each window to _childWindows only once.
        if(IsBeWindow(id))
        {
            FUIWindowBase window  = GetWindow(id);
            InitWindow(window,childIndex);
        }else
        {
            FUIWindowBase window =  CreateWindow(id, childIndex);
            return window;
        }
        return null;
    }

    /// <summary>
    /// 隐藏窗口，可以通过ShowWindow方法,唤起
    /// </summary>
    /// <param name="id"></param>
    public void HideWindow(FUIWindowId id)
    {
        if(IsBeWindow(id))
        {
            FUIWindowBase fb = GetWindow(id);
            // The window stays registered, so a later ShowWindow re-initializes it instead of
            // creating it.
            fb.HideWindow();
        }else
        {
           DebugWindowLog(id,"隐藏时未找Window");
        }
    }

    /// <summary>
    /// 销毁窗口
    /// </summary>
    /// <param name="id"></param>
    public void DisposeWindows(FUIWindowId id)
    {
        if(IsBeWindow(id))
        {
            FUIWindowBase fb = GetWindow(id);
            fb.DisposeWindow();
            // After removal, the next ShowWindow for this id creates a new window.
            RemoveWindow(id);
        }else
        {
            DebugWindowLog(id,"销毁时未找Window");
        }
    }

    /// <summary>
    /// 生成Window
    /// </summary>
    /// <param name="id"></param>
    private FUIWindowBase CreateWindow(FUIWindowId id , int childIndex)
    {
        UIWindowPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIWindowPO>((int)id);
        BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Public| BindingFlags.Static;
        
        Type type = FUIManager.FUIWindowType(po.name);
        MethodInfo method = type.GetMethod("CreateWindow",flag);
        // Invoking with a null target and no arguments requires CreateWindow to be a static method
        // with no parameters.
        object obj = method.Invoke(null,null);
        
        FUIWindowBase fb = (FUIWindowBase)obj;
        // RegisterWindow keys on GetFuiWindow(), so the FairyGUI window must already exist when
        // the static factory returns.
        SingletonManagerBase<FUIEventManager>.GetInstance().RegisterWindow(fb);
        fb.Id = id;
        fb.WindowPO = po;
        fb.GlobalPressB = _globalPressB;
        fb.SetChildIndex(childIndex);
        fb.LoadUW();
        fb.InitOnAwake();
        fb.SetSortingOrder(po.sortingOrder);
        AddWindow(id,fb);
        fb.GetFuiWindow().MakeFullScreen();
        return fb;
    }

    public static Type FUIWindowType(string poName)
    {
        Assembly fuiWindow = Assembly.GetExecutingAssembly();
        // The config name "Bag" resolves to "FUIWindow_BagVO", looked up without a namespace in
        // the executing assembly only; no match gives null.
        string fuiName = "FUIWindow_" + poName +"VO" ;
        Type type = fuiWindow.GetType(fuiName);
        return type;
     
    }

    private void InitWindow(FUIWindowBase window , int childIndex )
    {
        window.SetChildIndex(childIndex);

        // A visible window gets ReShow; a hidden one is shown and its ReAwake and OnStart hooks
        // run.
        if(window.IsShow())
        {
            window.ReShow();
        }else
        {
            window.ShowWindow();
            window.ReAwake();
            window.OnStart();
        }
    }

      /// <summary>
    /// 根据Id获取界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public T GetWindowById<T>(FUIWindowId id ) where T : FUIWindowBase
    {
        FUIWindowBase fb = GetWindow(id);
        if(fb != null)
        {
            return (T) fb;
        }
        return  default(T);
    }

    public void ContinueCustomEvent(UIBtnEventPO po , FUIEventCallBack callback)
    {
        // The button's delegate runs first, then the global hook.
        callback.del(callback);
        if(_callCustomEvent != null )
        {
            _callCustomEvent(po);
        }
    }
    
    /// <summary>
    /// 测试用，销毁所有界面
    /// </summary>
    public void DisposeAllInterface()
    {
        foreach(FUIInterfaceBase fb in  _allInterface.Values)
        {
            fb.DisposeInterface();
        }
    }

    /// <summary>
    /// 测试用, 销毁所有窗口
    /// </summary>
    public void DisposeAllWindow()
    {
        foreach(FUIWindowBase fb in _allWindow.Values )
        {
            fb.DisposeWindow();
        }
    }

    #region 帧刷
    private void Update()
    {
        UpdateJoystick();
    }

    private void UpdateJoystick()
    {
        //引导界面优先
        FUIInterfaceId autoInterfaceId = FUIInterfaceId.Teach;
        // Teach has first claim on input each frame, and popups come next.
        FUIInterfaceBase autoInterface =  Instance.GetInterfaceById<FUIInterfaceBase>(autoInterfaceId);
        if(autoInterface != null && autoInterface.UpdateJoystick() )
        {
            return;
        }

        //弹窗逻辑
        if(SingletonManagerBase<FUIPopupManager>.GetInstance().IsPopupJoystick())
        {
            return;
        }

        //其他界面逻辑
        FUIInterfaceId curInterfaceId =  Instance.GetCurInterface();
        FUIInterfaceBase curInterface =  Instance.GetInterfaceById<FUIInterfaceBase>(curInterfaceId);

        // With no current interface, the remaining interfaces get no input this frame either.
        if(curInterface == null )
        {
            return;
        }

        if(curInterface.UpdateJoystick())
        {
            return;
        }

        // Other interfaces are tried in dictionary order; the first whose UpdateJoystick returns
        // true ends routing for this frame.
        foreach(FUIInterfaceBase obj in Instance.AllInterface.Values)
        {
            // The current and Teach interfaces already ran UpdateJoystick this frame, so either
            // one is skipped.
            if(obj.InterFaceId == curInterfaceId || obj.InterFaceId == FUIInterfaceId.Teach)
            {
                continue;
            }

            if(obj.UpdateJoystick())
            {
                return;
            }
        } 
    }
    #endregion
}
