/*
 * Owns the array of up to four BXPlayer objects and resolves player ids against it. Init builds a
 * fresh array, dropping any earlier players and their key state. Every query then goes through
 * GetPlayerById, which returns null when Init has not run or the id is outside the array, and the
 * query methods turn that null into false or Vector2.zero. LateUpdateKey and ClearKey walk every
 * player to end a frame or to drop all key state.
 */
using UnityEngine;

/**
* 
* 用于手柄设备，遥控器的输入解析
* 把输入解析为按键和移动包含了八个方向键
* 
 */
public class BXJoystickManage
{
    public const int DEVICE_ID_0 = 0;
    public const int DEVICE_ID_1 = 1;
    public const int DEVICE_ID_2 = 2;
    public const int DEVICE_ID_3 = 3;

    //限制最多4个玩家操作
    private const int PLAYER_MAX = 4;

    private static BXJoystickManage _instance;
    private BXPlayer[] _curJoyPlayers;
    /// <summary>
    /// Private, so the lazily created Instance is the only object of this class.
    /// </summary>
    private BXJoystickManage()
    {

    }

    public BXPlayer[] CurJoyPlayers
    {
        get { return _curJoyPlayers; }
    }
    public static BXJoystickManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BXJoystickManage();
            }
            return _instance;
        }
    }

    /**
     *多人格斗
     *参数:玩家个数
     */
    public void Init(int playerNum)
    {
        if (playerNum > PLAYER_MAX)
        {
            Debug.Log("playerMax out of range " + PLAYER_MAX);
            playerNum = PLAYER_MAX;
        }
        _curJoyPlayers = null;
        _curJoyPlayers = new BXPlayer[playerNum];
        for (int i = 0; i < _curJoyPlayers.Length; i++)
        {
            _curJoyPlayers[i] = new BXPlayer();
        }
    }

    public bool GetButtonHold(int key, int playerId = DEVICE_ID_0)
    {
        var player = GetPlayerById(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonHold(key);
    }

    public bool GetButtonDown(int key, int playerId = DEVICE_ID_0)
    {
        var player = GetPlayerById(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonDown(key);
    }

    public bool GetButtonUp(int key, int playerId = DEVICE_ID_0)
    {
        var player = GetPlayerById(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonUp(key);
    }

    public Vector2 GetLeftStickAxis(int playerId = DEVICE_ID_0)
    {
        var player = GetPlayerById(playerId);
        if (player == null)
        {
            return Vector2.zero;
        }
        return player.GetLeftStickAxis();
    }

    public Vector2 GetRightStickAxis(int playerId = DEVICE_ID_0)
    {
        var player = GetPlayerById(playerId);
        if (player == null)
        {
            return Vector2.zero;
        }
        return player.GetRightStickAxis();
    }

    public BXPlayer GetPlayerById(int playerId = DEVICE_ID_0)
    {
        if (_curJoyPlayers == null)
        {
            // Only logged outside the editor, so editor runs without initSdk stay quiet.
            if (!Application.isEditor)
            {
                Debug.Log("QUATATOR JOYSTICK NOT INIT(int playerNum )");
            }
            return null;
        }
        // Ids index the array directly: after Init(2), ids 0 and 1 are valid and 2 or -1 give
        // null.
        if (playerId < 0 || playerId >= _curJoyPlayers.Length)
        {
            return null;
        }

        BXPlayer player = _curJoyPlayers[playerId];
        return player;
    }

    /// <summary>
    /// Clears each player's per-frame down and up flags while keeping held keys.
    /// </summary>
    public void LateUpdateKey()
    {
        if (_curJoyPlayers == null)
        {
            return;
        }
        for (int i = 0; i < _curJoyPlayers.Length; i++)
        {
            var player = _curJoyPlayers[i];
            if (player == null)
            {
                continue;
            }
            player.LateUpdateKey();
        }
    }

    /// <summary>
    /// Unlike LateUpdateKey, also drops held keys.
    /// </summary>
    public void ClearKey()
    {
        if (_curJoyPlayers == null)
        {
            return;
        }
        for (int i = 0; i < _curJoyPlayers.Length; i++)
        {
            var player = _curJoyPlayers[i];
            if (player == null)
            {
                continue;
            }
            player.ClearKey();
        }
    }
}
