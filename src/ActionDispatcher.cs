/*
 * Maps message ids to the handler objects that GameHttpClient and GameSocketClient use for
 * replies. GetActionHandle first checks a cache keyed by msgId. On a miss, CreateHandleClass
 * derives a class name from the id and instantiates it by reflection. The result is cached, so one
 * instance serves every later message with that id, and its msgID field is overwritten on each
 * lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ActionDispatcher
{
    protected Dictionary<int, HandleActionBase> _actionHandles = new Dictionary<int, HandleActionBase>();
    private static ActionDispatcher _instance;

    private ActionDispatcher()
    {

    }
    public static ActionDispatcher Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ActionDispatcher();
            }
            return _instance;
        }
    }

    private object CreateHandleClass(int msgId)
    {
        //msgId取负值
        msgId = -1 * msgId;
        string str = String.Format("HandlePB{0}", msgId);
        Type type = Type.GetType(str);
        if (type == null)
        {
            Debug.LogError("没有找到 Handler" + Mathf.Abs(msgId));
            return null;
        }
        object obj = Activator.CreateInstance(type);
        return obj;
    }

    public HandleActionBase GetActionHandle(int msgId)
    {
        HandleActionBase handlerAction = null;
        bool ret = _actionHandles.TryGetValue(msgId, out handlerAction);
        if (!ret)
        {
            handlerAction = CreateHandleClass(msgId) as HandleActionBase;
            if (handlerAction == null)
                return null;
            _actionHandles.Add(msgId, handlerAction);
        }
        handlerAction = _actionHandles[msgId];
        handlerAction.msgID = msgId;
        return handlerAction;
    }
}
