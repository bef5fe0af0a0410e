/*
 * Turns hardware and remote key events into player state. Start sizes the player array from the
 * game config. LateUpdate ends the frame, lets BXJoyStickKeyDelay send the releases it held back,
 * and feeds Unity's remote key presses in as key code events for player 1. Key and stick events
 * pass through GetPlayerId, so with one joystick configured every device drives player 0, and each
 * key event also marks the player active and records whether it came from a gamepad.
 */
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

    // The remote's keys as Unity's Input receives them, and the Android key codes that the native library reports for them.
    private static readonly KeyCode[] REMOTE_KEYS = { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Return };
    private static readonly int[] REMOTE_KEY_CODES = { 19, 20, 21, 22, 66 };

    void Start()
    {
        // joyStickNum 0 and 1 both mean one player (GetPlayerId)
        BXJoystick.initSdk(Mathf.Max(1, BXGameConfigManager.Config.joyStickNum));
    }
    /// <summary>
    /// Clears the keys of the frame that ends, then hands on the remote's keys of this frame, which
    /// the next frame's Update reads.
    /// </summary>
    void LateUpdate()
    {
        BXJoystick.LateUpdateKey();
        BXJoyStickKeyDelay.Instance.UpdateKey();
        for (int i = 0; i < REMOTE_KEYS.Length; i++)
        {
            if (Input.GetKeyDown(REMOTE_KEYS[i]))
            {
                // Type 1 is not 0, so IsGamePad makes remote keys count as not coming from a
                // gamepad.
                CallOnKeyDownFunction(REMOTE_KEY_CODES[i], BXJoystick.PLAYER_1, 1);
            }
            if (Input.GetKeyUp(REMOTE_KEYS[i]))
            {
                CallOnKeyUpFunction(REMOTE_KEY_CODES[i], BXJoystick.PLAYER_1, 1);
            }
        }
    }

    public delegate void OnKeyUpCallback(int key, int playerId, int type);

    public delegate void OnKeyDownCallback(int key, int playerId, int type);
    public delegate void OnJoystickCallback(float maxisX, float maxisY, float maxisRightX, float maxisRightY, int playerId);

    /// <summary>
    /// A release reported too soon after its press is dropped here; BXJoyStickKeyDelay.UpdateKey
    /// calls this method again for that press once the delay is over.
    /// </summary>
    public static void CallOnKeyUpFunction(int key, int playerId, int type)
    {
        if (!BXJoyStickKeyDelay.Instance.Up(key, playerId, type))
        {
            return;
        }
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
        // The press time is stored before the player lookup, so it is kept even when the id has no
        // player.
        BXJoyStickKeyDelay.Instance.Down(key, playerId, type);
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
        // Left and right values go to separate handlers, and only the left one also turns a full
        // stick push into D-pad keys.
        player.onGenericMotionEvent(maxisX, maxisY);
        player.onGenericMotionRightEvent(maxisRightX, maxisRightY);
    }

    /// <summary>
    /// Type 0 means gamepad; any other value, such as the remote's 1, does not.
    /// </summary>
    private static bool IsGamePad(int joyType)
    {
        if (joyType == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// With joyStickNum 0 or 1 every device maps to player 0, e.g. id 2 becomes 0; with joyStickNum
    /// 2, id 1 stays 1.
    /// </summary>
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
