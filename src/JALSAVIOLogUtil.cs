/*
 * Adds a fixed tag to log messages; DebugLog obeys the debug switch, while DebugForceLog always
 * logs as an error.
 */
using System;
using UnityEngine;

public class JALSAVIOLogUtil
{
    public static bool debug = true;

    public static void DebugLog(String msg)
    {
        if (debug)
        {
            Debug.Log("teldanex:" + msg);
        }
    }


    public static void DebugForceLog(String msg)
    {
        Debug.LogError("teldanex:" + msg);
    }
}
