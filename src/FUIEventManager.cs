/*
 * Routes FairyGUI button clicks to table-driven UI actions. Windows are registered by their root
 * FairyGUI object. RegisterBtn climbs from a button to that root, attaches a click listener, and
 * files a callback record per window and button name. A click, or a forced event given by name,
 * reaches CallEvent. CallEvent looks up the UIBtnEventPO that LoadEvent loaded for that window and
 * name, then switches interface, goes back, or runs the custom delegate through FUIManager.
 * RegisterWindow must run before a window's buttons are registered, and LoadEvent before they are
 * clicked.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;


public class FUIEventManager : SingletonManagerBase<FUIEventManager>
{
    /// <summary>
    /// Separates a button name from a list position in forced event names; for example "ok&amp;1"
    /// selects the second button registered as "ok".
    /// </summary>
    public const char BTN_SPLIT = '&';

    /// <summary>
    /// Keyed by each window's root FairyGUI object from GetFuiWindow(), so the root a button climbs
    /// to resolves its owning window.
    /// </summary>
    private Dictionary<GObject, FUIWindowBase> _windowRegister = new Dictionary<GObject, FUIWindowBase>();
    /// <summary>
    /// Maps each window's button names to their registrations in registration order; forced lookups
    /// pick by position in this list, not by the stored index field.
    /// </summary>
    private Dictionary<FUIWindowBase, Dictionary<string, List<FUIEventCallBack>>> _btnRegister = new Dictionary<FUIWindowBase, Dictionary<string, List<FUIEventCallBack>>>();
    /// <summary>
    /// Maps each button object directly to its single registration, used to dispatch real clicks.
    /// </summary>
    private Dictionary<GObject, FUIEventCallBack> _btnRegistWindowBase = new Dictionary<GObject, FUIEventCallBack>(); 

    private Dictionary<FUIWindowId, List<UIBtnEventPO>> _events = new Dictionary<FUIWindowId, List<UIBtnEventPO>>();

    protected override void Awake()
    {
        base.Awake();
    }

    public void LoadEvent()
    {
        // Groups every UIBtnEventPO by windowId and keeps table order within a group; GetEventPo
        // returns the first entry whose name matches.
        var data = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<UIBtnEventPO>();
        foreach(UIBtnEventPO obj in data.Values)
        {
            FUIWindowId id = (FUIWindowId)obj.windowId;

            List<UIBtnEventPO> values;
            if(_events.TryGetValue(id, out values)==false)
            {
                values = new List<UIBtnEventPO>();
                _events[id] = values;
            }
            values.Add(obj);
        }
    }


    public void RegisterWindow(FUIWindowBase window)
    {
        // Dictionary.Add throws if the same root object is registered twice.
        _windowRegister.Add(window.GetFuiWindow(),window);
    }

    public void LogoutWindow(FUIWindowBase window)
    {
        _windowRegister.Remove(window.GetFuiWindow());
    }


    private void RegisterBtn(GObject btn, CustomEventDelegate callBack ,int index = 0, object data = null)
    {
        // The button's topmost ancestor below GRoot must be a registered window root; otherwise
        // nothing is registered and no click listener is added.
        GObject root = FindBtnRootWindow(btn);
        FUIWindowBase windowBase =null;
        _windowRegister.TryGetValue(root,out windowBase);

        if(windowBase == null)
        {
            Debug.LogError("Not Register Window | " + root.name );
            return;
        }

        // Real clicks are dispatched through _btnRegistWindowBase, not by calling the delegate
        // directly.
        btn.onClick.Add(ClickButtonEvent);
        

        Dictionary<string, List<FUIEventCallBack>> btnRegister = null;
        _btnRegister.TryGetValue(windowBase,out btnRegister );

        if(btnRegister == null)
        {
            btnRegister = new Dictionary<string,List<FUIEventCallBack>>();
            _btnRegister.Add(windowBase,btnRegister);
        }
            

        string btnName = btn.name;
        List<FUIEventCallBack> callBackList=  null;
        btnRegister.TryGetValue(btnName , out callBackList);

        if(callBackList == null)
        {
            callBackList = new List<FUIEventCallBack>();
            btnRegister.Add(btnName,callBackList);
        }
        
        // Appended to the name's list, so its position is its registration order among same-named
        // buttons in this window. For example, three buttons named "slot" sit at positions 0, 1
        // and 2, whatever index was passed.
        FUIEventCallBack callBackObj = new FUIEventCallBack();
        callBackObj.windowObject = windowBase;
            
        callBackObj.index = index;
        callBackObj.sender = btn;
        callBackObj.name = btnName;
        callBackObj.del = callBack;
        callBackObj.data = data;
        callBackList.Add(callBackObj);
        
        // Dictionary.Add throws if this button object is already registered.
        _btnRegistWindowBase.Add(btn,callBackObj);
    }

    public void ReleseBtn(GObject btn)
    {
        // Walks the same lookup chain as RegisterBtn, then logs and stops at the first missing
        // level.
        GObject root = FindBtnRootWindow(btn);
        FUIWindowBase windowBase =null;
        _windowRegister.TryGetValue(root,out windowBase);

        if(windowBase == null)
        {
            Debug.LogError("Not Register Window | " + root.name );
            return;
        }

        Dictionary<string, List<FUIEventCallBack>> btnRegister = null;
        _btnRegister.TryGetValue(windowBase,out btnRegister );

        if(btnRegister == null)
        {
            Debug.LogError("Not Register btnRegister | " + root.name );
            return;
        }

        string btnName = btn.name;
        List<FUIEventCallBack> callBackList=  null;
        btnRegister.TryGetValue(btnName , out callBackList);

        if(callBackList == null)
        {
             Debug.LogError("Not Register callBackList | " + root.name );
            return;
        }

        int len = callBackList.Count;
        // Only the first registration with this sender is removed. Later entries shift down one
        // position, which changes the button that a forced "name&index" selects.
        for(int i = 0; i< len; ++i)
        {
            FUIEventCallBack eventCallBack = callBackList[i];
            if(eventCallBack.sender == btn)
            {
                callBackList.Remove(eventCallBack);
                break;
            }
        }

        _btnRegistWindowBase.Remove(btn);
    }

    public bool IsBtnRegistWindow(GObject obj)
    {
        return _btnRegistWindowBase.ContainsKey(obj);
    }

    GObject FindBtnRootWindow(GObject obj)
    {
        // Climbs parents until the next one is GRoot or missing, so the result is the component
        // directly under GRoot, or the object itself if it has no parent.
        if(obj.parent!= null && obj.parent!= GRoot.inst )
        {
           return FindBtnRootWindow(obj.parent);
        }
        return obj;
    }


    private void ClickButtonEvent(EventContext context)
    {
        GObject sender = (GObject)context.sender;
        ButtonEvent(sender);
    }

    private  void ButtonEvent(GObject sender)
    {
       // The indexer throws KeyNotFoundException for an object that was never registered or has
       // been released.
       FUIEventCallBack callBack =  _btnRegistWindowBase[sender];
       CallEvent(callBack); 
    }

    //强制点击按钮功能
    private void EnterBtn(string btnName)
    {
        // "ok&1" splits into "ok" and "1", giving index 1, and "ok" alone gives index 0. With more
        // than one '&' the index stays 0. int.Parse throws if the part after '&' is not a number.
        string[] btnInfo = btnName.Split(BTN_SPLIT);

        int index = 0;
        if(btnInfo.Length == 2)
        {
            index = int.Parse(btnInfo[1]);
        }
        string realBtnName = btnInfo[0];
        FUIEventCallBack btnCallback = FuzzySearchBtn(realBtnName,index);
        if(btnCallback == null)
        {
            Debug.Log("Btn Not Register|" + realBtnName +"|" + index);
            return;
        }
        CallEvent(btnCallback);
    }

    /// <summary>
    /// The registered button that a forced event of that name ("name" or "name&amp;index") presses,
    /// or null.
    /// </summary>
    public FUIEventCallBack SearchForceBtn(string btnName)
    {
        string[] btnInfo = btnName.Split(BTN_SPLIT);
        // Uses the same name and index parsing as EnterBtn, but does not run the event.
        return FuzzySearchBtn(btnInfo[0], btnInfo.Length == 2 ? int.Parse(btnInfo[1]) : 0);
    }

    /// <summary>
    /// Searches in priority order: the top popup window, then the shown child windows of the
    /// current interface, then those of every other interface in dictionary order. The first hit
    /// wins.
    /// </summary>
    private FUIEventCallBack FuzzySearchBtn(string btnName,int index)
    {
        //查找当前弹窗
        FUIWindowBase popupWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().GetTopControlWindow();
        FUIEventCallBack btnCallBack = null;
        if(popupWindow != null)
        {
            btnCallBack = FuzzySearchBtnByWindow(popupWindow,btnName,index);
        }

        //查找当前页
        if(btnCallBack == null)
        {
            FUIInterfaceId curInterface = FUIManager.Instance.GetCurInterface();
            FUIInterfaceBase interfaceBase = FUIManager.Instance.GetInterfaceById<FUIInterfaceBase>(curInterface);
            btnCallBack = FuzzySearchBtnByInterface(interfaceBase,btnName,index);

            //查找过往页
            if(btnCallBack == null)
            {
                foreach(FUIInterfaceBase _interface in FUIManager.Instance.AllInterface.Values)
                {
                    // The current interface was already searched. When the loop reaches it,
                    // btnCallBack is still null, so the loop moves on.
                    if(_interface.InterFaceId != curInterface )
                    {
                        btnCallBack = FuzzySearchBtnByInterface(_interface,btnName,index);
                    }
                    if(btnCallBack != null)
                    {
                        return btnCallBack;
                    }
                }
               
            }
        }
        
        return btnCallBack;
    }


    private FUIEventCallBack FuzzySearchBtnByInterface(FUIInterfaceBase iBase, string btnName, int index)
    {
        if(iBase == null)
        {
            return null;
        }
        List<FUIWindowBase> childWindows = iBase.ChildWindows;
        foreach(FUIWindowBase window in childWindows)
        {
            // Hidden child windows are skipped, so a button only matches while its window is
            // showing.
            if(window.IsShow())
            {
                FUIEventCallBack retCallBack = FuzzySearchBtnByWindow(window,btnName,index);
                if(retCallBack != null )
                {
                    return retCallBack;
                }
            }
        }
        return null;
    }

    private FUIEventCallBack FuzzySearchBtnByWindow(FUIWindowBase popupWindow , string btnName , int index)
    {
        Dictionary<string, List<FUIEventCallBack>> btnRegister = null;
        _btnRegister.TryGetValue(popupWindow , out btnRegister);

        if(btnRegister == null)
        {
            return null;
        }
        List<FUIEventCallBack> callBackList = null;
        btnRegister.TryGetValue(btnName,out callBackList);

        if(callBackList == null)
        {
            return null;
        }

        // index is a list position; with two "ok" registrations, index 2 gives null.
        if(callBackList.Count <= index)
        {
            return null;
        }

        return callBackList[index];
    }





    /// <summary>
    /// The window id and button name select the configuration entry. Without one, the click does
    /// nothing beyond the error log, and the custom delegate does not run.
    /// </summary>
    private void CallEvent(FUIEventCallBack callBack)
    {
         FUIWindowBase gWindow = callBack.windowObject;
         FUIWindowId windowId = callBack.windowObject.Id;
         string btnName = callBack.name;

        UIBtnEventPO po = GetEventPo(windowId ,btnName );
        
        if(po == null)
        {
            Debug.LogError("UIBtnEvent Not Find Data|" + windowId +"|" + btnName);
            return;
        }
       
        ContinueEvent(po,callBack);
    }

    private UIBtnEventPO GetEventPo(FUIWindowId id , string name)
    {
        List<UIBtnEventPO> list = null;
        _events.TryGetValue(id,out list);

        if(list!= null)
        {
            int len = list.Count;
            for(int i = 0; i< len ; ++i)
            {
                UIBtnEventPO po = list[i];
                // string.Equals compares ordinally and case-sensitively against evenName.
                if( name.Equals(po.evenName))
                {
                    return po;
                }
            }
        }
        return null;
    }

    //按钮事件
    private void ContinueEvent(UIBtnEventPO po,FUIEventCallBack callback)
    {
        // Event types other than the three handled here are ignored.
        FUIEventType type = (FUIEventType)po.eventType;
        List<int> param= po.eventParam ;
        switch(type)
        {
            case FUIEventType.InInterface : 
            // Hides the current interface, then pushes and opens the interface whose id is
            // eventParam[0], so this entry needs at least one parameter.
            FUIManager.Instance.HideInterface(FUIManager.Instance.GetCurInterface());
            FUIManager.Instance.ShowInterface((FUIInterfaceId)param[0]);
            break;

            case FUIEventType.BackSpace:
            // Pops the history and reopens the previous interface; with fewer than two entries
            // nothing happens.
            FUIManager.Instance.BackInterface();
            break;

            case FUIEventType.Custom:
            // Runs the button's own delegate, then FUIManager's global custom hook.
            FUIManager.Instance.ContinueCustomEvent(po,callback);
            break;
        }
    }



    public void AddInInterfaceEvent(GComponent btn)
    {
        // Registers with no delegate, so the button's configured event type should be InInterface
        // or BackSpace; a Custom entry would invoke the null del.
        RegisterBtn(btn,null);
    }

    public void AddCustomEvent(GObject btn , CustomEventDelegate callBack , object data = null)
    {
        RegisterBtn(btn,callBack,0,data);
    }

    public void AddCustomEventArray(GObject btn , int index ,CustomEventDelegate callBack, object data = null)
    {
        // index is only stored on the record; forced lookups still select by registration
        // position.
        RegisterBtn(btn,callBack,index,data);
    }

    public void ForceEvent(string eventName , GObject sender = null)
    {
        // With a sender, that exact object's registration runs. Without one, the name is resolved
        // through the popup-then-interface search.
        if( sender == null)
        {
            EnterBtn(eventName);
        }else
        {
            ButtonEvent(sender);
        }
      
    }
}
