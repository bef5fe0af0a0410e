using System.Runtime.InteropServices;
using UnityEngine;

/**
 * 硬件接口回调函数回调
 */

public class BXNotifyJoystick : MonoBehaviour
{
    public const string OS_JOYSTICK_LIB = "bxjoystick";

    [DllImport(OS_JOYSTICK_LIB)]
    private static extern void SetOnKeyUpCallback(OnKeyUpCallback callback);

    [DllImport(OS_JOYSTICK_LIB)]
    private static extern void SetOnKeyDownCallback(OnKeyDownCallback callback);

    [DllImport(OS_JOYSTICK_LIB)]
    private static extern void SetJoystickCallback(OnJoystickCallback callback);

    private static OnKeyUpCallback _onKeyUpCallback = null;

    private static OnKeyDownCallback _onKeyDownCallback = null;
    private static OnJoystickCallback _onJoystickCallback = null;

    void Start()
    {
        BXJoystick.initSdk(BXGameConfigManager.Config.joyStickNum);
    }
    void LateUpdate()
    {
    }

    public delegate void OnKeyUpCallback(int key, int playerId, int type);

    public delegate void OnKeyDownCallback(int key, int playerId, int type);
    public delegate void OnJoystickCallback(float maxisX, float maxisY, float maxisRightX, float maxisRightY, int playerId);

    public static void CallOnKeyUpFunction(int key, int playerId, int type)
    {
        bool isGamePad = IsGamePad(type);
        var player = BXJoystick.getPlayerById(GetPlayerId(playerId));
        if (player == null)
        {
            return;
        }
        player.IsActive = true;
        player.IsGamePad = isGamePad;
        player.onKeyUp(key);
    }

    private static void CallOnKeyDownFunction(int key, int playerId, int type)
    {
        bool isGamePad = IsGamePad(type);
        var player = BXJoystick.getPlayerById(GetPlayerId(playerId));
        if (player == null)
        {
            return;
        }
        player.IsActive = true;
        player.IsGamePad = isGamePad;
        player.onKeyDown(key);
    }

    private static void CallJoystickFunction(float maxisX, float maxisY, float maxisRightX, float maxisRightY,
        int playerId)
    {
        var player = BXJoystick.getPlayerById(GetPlayerId(playerId));
        if (player == null)
        {
            return;
        }
        player.onGenericMotionEvent(maxisX, maxisY);
        player.onGenericMotionRightEvent(maxisRightX, maxisRightY);
    }

    private static bool IsGamePad(int joyType)
    {
        if (joyType == 0)
        {
            return true;
        }
        return false;
    }

    static int GetPlayerId(int joyPlayerId)
    {
        int id = joyPlayerId;
        if (BXGameConfigManager.Config.joyStickNum <= 1)
        {
            id = 0;
        }
        return id;
    }
}
