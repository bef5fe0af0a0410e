/*
 * Singleton that adds a TeldanexOLParameter to its own GameObject in Awake and forwards parameter
 * requests and lookups to it; lookups return server values only after RequestParameter has
 * succeeded.
 */
using System;
using UnityEngine;

public class TeldanexManager : MonoBehaviour{
    public const int SWITCH_ON = 1;
    public const int SWITCH_OFF = 0;

    private static TeldanexManager _instance = null;
    public static TeldanexManager Instance { get { return _instance; } }

    void Awake()
    {
        _instance = this;
        _olparameter = gameObject.AddComponent<TeldanexOLParameter>();
    }

    private TeldanexOLParameter _olparameter;


    public void RequestParameter(Action<int, string> callBack)
    {
        _olparameter.GetOlParameter(callBack);
    }

    public int GetParameter(string key)
    {
       // Returns -1 for a missing or non-integer parameter.
       return _olparameter.GetIntParameter(key);
    }
    public string GetStringParameter(string key)
    {
        return _olparameter.GetStringParameter(key);
    }
}
