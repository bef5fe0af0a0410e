/*
 * Holds back key releases that arrive too soon after their press, but only when the configured
 * channel is listed in CHECK_CHANNEL. Down stores the press time per player and key, Up tells the
 * caller whether a release may pass, and UpdateKey, run once per frame, later sends the release of
 * each press whose delay has run out and forgets that press. All three share one dictionary of
 * player id to key to record. On any other channel, or with no channel config, Down and UpdateKey
 * do nothing and Up lets every release pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each key is its own bit, so several keys combine into one int mask with |; the highest, 0x80000,
/// is bit 19.
/// </summary>
public class BXJoyConst
{
    // Key Code Id
    public const int KEY_A = 0x1;
    public const int KEY_B = 0x2;
    public const int KEY_Y = 0x4;
    public const int KEY_X = 0x8;
    public const int KEY_L1 = 0x10;
    public const int KEY_L2 = 0x20;
    public const int KEY_R1 = 0x40;
    public const int KEY_R2 = 0x80;
    public const int KEY_ENTER = 0x100;
    public const int KEY_BACK = 0x200;
    public const int KEY_MENU = 0x400;
    public const int KEY_PAD_UP = 0x800;
    public const int KEY_PAD_DOWN = 0x1000;
    public const int KEY_PAD_LEFT = 0x2000;
    public const int KEY_PAD_RIGHT = 0x4000;
    public const int KEY_LEFT_STICK = 0x8000;
    public const int KEY_RIGHT_STICK = 0x10000;
    public const int KEY_NUM_1 = 0x20000;
    public const int KEY_NUM_2 = 0x40000;
    public const int KEY_NUM_3 = 0x80000;
}

public class BXJoyStickKeyDelay
{
    private class BXKeyDelay
    {
        public long time;
        public int key;
        public int playerId;
        public int type;
    }

    private static BXJoyStickKeyDelay _instance;
    /// <summary>
    /// Player id to key code to the last recorded press; getDelayTime makes entries on demand and
    /// only UpdateKey removes them.
    /// </summary>
    private Dictionary<int, Dictionary<int, BXKeyDelay>> _playerDelayKey = new Dictionary<int, Dictionary<int, BXKeyDelay>>();
    /// <summary>
    /// In DateTime ticks of 100 ns each, so 2,000,000 ticks is 0.2 seconds.
    /// </summary>
    private static float DELAY_STEP = 2000000;
    private static string[] CHECK_CHANNEL = new[]
    {
        "unity"
    };
    public static BXJoyStickKeyDelay Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BXJoyStickKeyDelay();
            }
            return _instance;
        }
    }

    public void Down(int key, int playerId, int type)
    {
        if (!IsCheck())
        {
            return;
        }
        var delay = getDelayTime(key, playerId, type);
        delay.key = key;
        delay.playerId = playerId;
        delay.type = type;
        delay.time = DateTime.Now.Ticks;
    }

    public bool Up(int key, int playerId, int type)
    {
        if (!IsCheck())
        {
            return true;
        }
        var delay = getDelayTime(key, playerId, type);
        var currTime = DateTime.Now.Ticks;
        // For a key with no recorded press, getDelayTime has just made an entry whose time is 0,
        // so the difference is huge and the release passes.
        if (currTime - delay.time > DELAY_STEP)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the release of each key pressed longer ago than the delay (a release that came sooner
    /// was held back) and forgets the press.
    /// </summary>
    public void UpdateKey()
    {
        if (!IsCheck())
        {
            return;
        }
        foreach (var delayPlayerDic in _playerDelayKey.Values)
        {
            // Keys are gathered first and removed after the loop, since removing from a Dictionary
            // while enumerating it throws.
            List<int> _removaList = new List<int>();
            foreach (var key in delayPlayerDic.Keys)
            {
                var delay = delayPlayerDic[key];
                var currTime = DateTime.Now.Ticks;
                if (currTime - delay.time > DELAY_STEP)
                {
                    // That call runs Up again for the same record, which passes now that the delay
                    // is over.
                    BXNotifyJoystick.CallOnKeyUpFunction(delay.key, delay.playerId, delay.type);
                    _removaList.Add(key);
                }
            }
            for (int i = 0; i < _removaList.Count; i++)
            {
                int keyIndex = _removaList[i];
                delayPlayerDic.Remove(keyIndex);
            }
        }
    }

    private bool IsCheck()
    {
        if (BXChannelManager.Config == null)
        {
            return false;
        }
        for (int i = 0; i < CHECK_CHANNEL.Length; i++)
        {
            if (CHECK_CHANNEL[i].Equals(BXChannelManager.Config.channel))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the record for the player and key, creating the player's dictionary and the record
    /// if absent, so it never returns null; type plays no part in the lookup.
    /// </summary>
    private BXKeyDelay getDelayTime(int key, int playerId, int type)
    {
        Dictionary<int, BXKeyDelay> playerDic;
        if (_playerDelayKey.ContainsKey(playerId))
        {
            playerDic = _playerDelayKey[playerId];
        }
        else
        {
            playerDic = new Dictionary<int, BXKeyDelay>();
            _playerDelayKey.Add(playerId, playerDic);
        }
        BXKeyDelay delay;
        if (playerDic.ContainsKey(key))
        {
            delay = playerDic[key];
        }
        else
        {
            delay = new BXKeyDelay();
            playerDic.Add(key, delay);
        }
        return delay;
    }
}
