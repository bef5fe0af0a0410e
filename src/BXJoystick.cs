/*
 * Static entry point that forwards each query to the BXJoystickManage singleton and does the
 * per-frame upkeep. initSdk must run before ClearKeyAxis, ClearKey or LateUpdateKey, since those
 * read CurJoyPlayers.Length directly. LateUpdateKey first clears the frame's down and up flags and
 * then throttles stick input for players with axis delay control, while ClearKey drops keys, stick
 * positions and Unity's own input axes.
 */
using UnityEngine;

/**手柄接口*/
public class BXJoystick
{
    public const int PLAYER_1 = 0;
    public const int PLAYER_2 = 1;
    public const int PLAYER_3 = 2;
    public const int PLAYER_4 = 3;

    /// <summary>
    /// 初始化函数
    /// </summary>
    /// <param name="playerNum">创建多个玩家</param>
    public static void initSdk(int playerNum)
    {
        BXJoystickManage.Instance.Init(playerNum);
    }

    /// <summary>
    ///  手柄key  按下
    /// </summary>
    /// <param name="key">手柄按键的key</param>
    /// <param name="playerId">玩家ID</param>
    /// <returns></returns>
    public static bool GetButtonDown(int key, int playerId = PLAYER_1)
    {
        return BXJoystickManage.Instance.GetButtonDown(key, playerId);
    }
    /// <summary>
    /// 手柄key  抬起
    /// </summary>
    /// <param name="key">手柄按键的key</param>
    /// <param name="playerId">玩家ID</param>
    /// <returns></returns>
    public static bool GetButtonUp(int key, int playerId = PLAYER_1)
    {
        return BXJoystickManage.Instance.GetButtonUp(key, playerId);
    }
    /// <summary>
    /// 手柄key  一直按着
    /// </summary>
    /// <param name="key">手柄按键的key</param>
    /// <param name="playerId">玩家ID</param>
    /// <returns></returns>
    public static bool GetButtonHold(int key, int playerId = PLAYER_1)
    {
        return BXJoystickManage.Instance.GetButtonHold(key, playerId);
    }
    /// <summary>
    /// 获取左摇杆偏移量
    /// </summary>
    /// <param name="playerId">玩家ID</param>
    /// <returns></returns>
    public static Vector2 GetLeftStickAxis(int playerId = PLAYER_1)
    {
        return BXJoystickManage.Instance.GetLeftStickAxis(playerId);
    }
    /// <summary>
    /// 获取右摇杆偏移量
    /// </summary>
    /// <param name="playerId">玩家ID</param>
    /// <returns></returns>
    public static Vector2 GetRightStickAxis(int playerId = PLAYER_1)
    {
        return BXJoystickManage.Instance.GetRightStickAxis(playerId);
    }

    /// <summary>
    /// 获取一个玩家的手柄信息
    /// </summary>
    /// <param name="playerId">玩家ID</param>
    /// <returns></returns>
    public static BXPlayer getPlayerById(int playerId = PLAYER_1)
    {
        return BXJoystickManage.Instance.GetPlayerById(playerId);
    }

    public static void ClearKeyAxis()
    {
        for (int i = 0; i < BXJoystickManage.Instance.CurJoyPlayers.Length; i++)
        {
            var player = BXJoystickManage.Instance.CurJoyPlayers[i];
            if (player == null)
            {
                continue;
            }
            player.ClearAxis();
        }
    }

    /// <summary>
    /// For each player with axis delay control, zeroes both sticks every frame and counts the delay
    /// down. BXPlayer ignores stick input while the delay is above zero and resets it to 0.4 s
    /// after nonzero input, so a stick value lasts at most one frame and new input is taken only
    /// after the countdown, e.g. four frames of 0.1 s.
    /// </summary>
    static void UpdateAxisDeay()
    {
        for (int i = 0; i < BXJoystickManage.Instance.CurJoyPlayers.Length; i++)
        {
            var player = BXJoystickManage.Instance.CurJoyPlayers[i];
            if (player == null || !player.IsAxisDeayContorl)
            {
                continue;
            }
            // Zeroing the left stick releases any D-pad key it held, which sets up flags after
            // LateUpdateKey cleared them, so the release is seen in the next frame.
            player.ClearAxis();
            if (player.IsDelayTime > 0)
            {
                player.IsDelayTime -= Time.deltaTime;
            }
        }
    }

    /**LateUpdate 调用这个函数**/
    public static void LateUpdateKey()
    {
        BXJoystickManage.Instance.LateUpdateKey();
        UpdateAxisDeay();
    }

    /// <summary>
    /// 暂停时调用
    /// </summary>
    public static void ClearKey()
    {
        // Key bits are cleared before the axes, so zeroing the stick finds no held D-pad key and
        // sets no release flag.
        BXJoystickManage.Instance.ClearKey();
        ClearKeyAxis();
        Input.ResetInputAxes();
    }
}
