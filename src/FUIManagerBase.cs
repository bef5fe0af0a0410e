/*
 * Keeps the registries of created interfaces and windows. Each is held twice, in a dictionary
 * keyed by id and in a list. Add and Remove update both, lookups by id scan the list, and
 * IsShowInterface checks the dictionary. _root, bound through DllManager, is the parent under
 * which FUIManager places instantiated interfaces. The two static helpers log the id's name and
 * number, or flag id 0 as undefined.
 */
using System.Collections.Generic;
using UnityEngine;

public class FUIManagerBase : DynamicScriptBase
{
    protected Transform _root;
    //window界面管理
    protected Dictionary<FUIWindowId,FUIWindowBase> _allWindow =  new Dictionary<FUIWindowId, FUIWindowBase>();
    private List<FUIWindowBase> _windowsList = new List<FUIWindowBase>();

    //Interface界面管理 
    protected Dictionary<FUIInterfaceId,FUIInterfaceBase> _allInterface = new Dictionary<FUIInterfaceId, FUIInterfaceBase>();
    private List<FUIInterfaceBase> _interfaceList = new List<FUIInterfaceBase>();

    public Dictionary<FUIInterfaceId,FUIInterfaceBase> AllInterface
    {
        get { return _allInterface; }
    }

    protected override void BindingCompent(DllManager dllManager)
    {
        dllManager.BindingCompent<Transform>(_thisTransform,0, out _root);
    }

    protected override void AwakeBase()
    {
       
    }

    protected virtual FUIInterfaceBase GetInterface(FUIInterfaceId typeId)
    {
        // Linear scan that returns the first match, or null.
        int len = _interfaceList.Count;
        for(int i = 0; i< len ;++i)
        {
            if(_interfaceList[i].InterFaceId == typeId )
            {
                return _interfaceList[i];
            }
        }
        return null;
    }

    //是否拥有对应的界面
    public virtual bool IsShowInterface(FUIInterfaceId typeId)
    {
        // Means registered, not visible: a hidden interface still returns true.
        if(_allInterface.ContainsKey(typeId))
        {
            return true;
        }
        return false;
    }

    protected virtual void AddInterface(FUIInterfaceId typeId,FUIInterfaceBase intf)
    {
        // Dictionary.Add throws on a duplicate id before the list is touched, so the two
        // collections stay in step.
        _allInterface.Add(typeId,intf);
        _interfaceList.Add(intf);
    }
    
    protected virtual void RemoveInterface(FUIInterfaceId typeId)
    {
        _allInterface.Remove(typeId);
        
        int len = _interfaceList.Count;
        for(int i = 0; i< len ;++i)
        {
            if(_interfaceList[i].InterFaceId == typeId )
            {
                // Returns right after removing, because Remove shifts the list and len no longer
                // matches its count.
                _interfaceList.Remove(_interfaceList[i]);
                return;
            }
        }
    }

    //是否拥有对应的窗口
    protected virtual FUIWindowBase GetWindow(FUIWindowId id)
    {
        int count = _windowsList.Count;
        for(int i =0; i< count ;i++)
        {
            if(_windowsList[i].Id == id)
            {
                return _windowsList[i];
            }
        }
        return null;
    }

    protected virtual void AddWindow(FUIWindowId typeId,FUIWindowBase window)
    {
        // Dictionary.Add throws on a duplicate id before the list is touched.
        _allWindow.Add(typeId,window);
        _windowsList.Add(window);
    }

    protected virtual void RemoveWindow(FUIWindowId typeId)
    {
        _allWindow.Remove(typeId);
        int count = _windowsList.Count;
        for(int i =0; i< count ;i++)
        {
            if(_windowsList[i].Id == typeId)
            {
                _windowsList.Remove(_windowsList[i]);
                return ;
            }
        }
    }

    protected virtual bool IsBeWindow(FUIWindowId typeId)
    {
        // Checks the list rather than _allWindow.
        int count = _windowsList.Count;
        for(int i =0; i< count ;i++)
        {
            if(_windowsList[i].Id == typeId)
            {
               return true;
            }
        }
        return false;
    }

    public static void DebugInterfaceLog(FUIInterfaceId typeId, string content)
    {
        // Id 0 is logged as undefined.
        if(typeId == 0)
        {
            Debug.Log("未定义Interface!"+typeId +"|" + content);
        }
        else
        {
            Debug.Log(content +"|"+ typeId +"|" +  (int) typeId );
        }
    }

    public static void DebugWindowLog(FUIWindowId id , string content)
    {
        if(id == 0)
        {
            Debug.Log("未定义Interface!"+id +"|" + content);
        }
        else
        {
            Debug.Log(content +"|"+ id +"|" +  (int) id );
        }
    }
}
