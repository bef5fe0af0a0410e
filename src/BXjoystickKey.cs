/*
 * Holds one player's buttons as three bit masks using the BXJoyConst bits, plus the two stick
 * positions. KeyDown and KeyUp map a raw key code through GetKeyCode and set the pressed or
 * released bit, while the held bit lasts from press to release. LateUpdateKey clears the one-frame
 * bits each frame and ClearKey clears all three. Setting the left stick also drives the four D-pad
 * bits, so a full push reads like a D-pad button.
 */
using UnityEngine;

public class BXjoystickKey
{
    // Key Code Id
    public int _keyDownState;
    /// <summary>
    /// Down and up bits stay until LateUpdateKey or ClearKey, so a press and a release in the same
    /// frame leave both flags set.
    /// </summary>
    public int _keyUpState;
    /// <summary>
    /// Set on press and cleared only by the matching release or ClearKey, so it spans frames.
    /// </summary>
    public int _keyHoldState;


    //键盘输入码

    private const int KEYCODE_BUTTON_A = 96;

    /// <summary>
    /// Raw key codes as delivered by the key callbacks; GetKeyCode is the only place that turns
    /// them into BXJoyConst bits.
    /// </summary>
    private const int KEYCODE_BUTTON_B = 97;

    private const int KEYCODE_BUTTON_X = 99;

    private const int KEYCODE_BUTTON_Y = 100;

    private const int KEYCODE_BUTTON_L1 = 102;

    private const int KEYCODE_BUTTON_R1 = 103;

    private const int KEYCODE_BUTTON_L2 = 104;

    private const int KEYCODE_BUTTON_R2 = 105;

    private const int KEYCODE_MENU = 82;

    private const int KEYCODE_BACK = 4;

    /// <summary>
    /// UpdateAixsKey feeds these D-pad codes through KeyDown and KeyUp, the same path a real D-pad
    /// button takes.
    /// </summary>
    public const int KEYCODE_DPAD_UP = 19;

    public const int KEYCODE_DPAD_DOWN = 20;
    public const int KEYCODE_DPAD_LEFT = 21;
    public const int KEYCODE_DPAD_RIGHT = 22;

    private const int KEYCODE_DPAD_CENTER = 23;

    private const int KEYCODE_DPAD_ENTER = 66;


    private const int KEYCODE_BUTTON_THUMBL = 106;
    private const int KEYCODE_BUTTON_THUMBR = 107;

    //控制器侧面上下键和前后键对应输入码 
    private const int KEYCODE_BUTTON_1_Y = 188;
    private const int KEYCODE_BUTTON_2_B = 189;
    private const int KEYCODE_BUTTON_3_A = 190;
    private const int KEYCODE_BUTTON_4_X = 191;
    private const int KEYCODE_BUTTON_5_L2 = 192;
    private const int KEYCODE_BUTTON_6_R2 = 193;
    private const int KEYCODE_BUTTON_7_L1 = 194;
    private const int KEYCODE_BUTTON_8_R1 = 195;

    //数字2 控制器2按键
    private const int KEYCODE_1 = 7;
    private const int KEYCODE_2 = 8;
    private const int KEYCODE_3 = 9;

    private Vector2 _leftAxis;
    private Vector2 _rightAxis;

    public BXjoystickKey()
    {
        _leftAxis = Vector2.zero;
        _rightAxis = Vector2.zero;
    }

    /**
     * 按键表
     
    BXJoyConst.KEY_A
    BXJoyConst.KEY_B
    BXJoyConst.KEY_Y
    BXJoyConst.KEY_X  
    BXJoyConst.KEY_L1
    BXJoyConst.KEY_L2
    BXJoyConst.KEY_R1
    BXJoyConst.KEY_R2
    BXJoyConst.KEY_ENTER
    BXJoyConst.KEY_BACK
    BXJoyConst.KEY_MENU
    BXJoyConst.KEY_PAD_UP 
    BXJoyConst.KEY_PAD_DOWN
    BXJoyConst.KEY_PAD_LEFT 
    BXJoyConst.KEY_PAD_RIGHT
     */

    //查询按键状态
    /**
     * BXJoyConst.KEY_A
    BXJoyConst.KEY_B
    BXJoyConst.KEY_Y
     */
    public bool IsKeyDown(int key)
    {
        // The key argument may combine bits, and the result is true if any one of them is set,
        // e.g. KEY_A | KEY_B with only B down gives true.
        return (_keyDownState & key) != 0;
    }

    public bool IsKeyUp(int key)
    {
        return (_keyUpState & key) != 0;
    }

    public bool IsKeyHold(int key)
    {
        return (_keyHoldState & key) != 0;
    }

    //按键处理
    public void KeyDown(int keyCode)
    {
        // An unknown code maps to 0, and OR-ing 0 leaves every mask unchanged, so unknown keys are
        // ignored.
        int key = GetKeyCode(keyCode);

        _keyDownState |= key;
        _keyHoldState |= key;
    }

    public void KeyUp(int keyCode)
    {
        int key = GetKeyCode(keyCode);
        _keyUpState |= key;
        // Clears only this key's held bit; other held keys stay.
        _keyHoldState &= ~key;
    }

    public void LateUpdateKey()
    {
        _keyDownState = 0;
        _keyUpState = 0;
    }

    public void ClearKey()
    {
        _keyDownState = 0;
        _keyUpState = 0;
        _keyHoldState = 0;
    }

    /// <summary>
    /// Several codes may share one bit, e.g. 96 and 190 both give KEY_A, so the masks cannot tell
    /// which of them was pressed.
    /// </summary>
    public static int GetKeyCode(int keyCode)
    {
        switch (keyCode)
        {
            case KEYCODE_BUTTON_A: //游戏手柄
            case KEYCODE_BUTTON_3_A: //控制器
                return BXJoyConst.KEY_A;
            case KEYCODE_BUTTON_X:
            case KEYCODE_BUTTON_4_X: //控制器 
                return BXJoyConst.KEY_X;
            case KEYCODE_BUTTON_Y:
            case KEYCODE_BUTTON_1_Y: //控制器
                return BXJoyConst.KEY_Y;
            case KEYCODE_BUTTON_B: //游戏手柄
            case KEYCODE_BUTTON_2_B: //控制器
                return BXJoyConst.KEY_B;
            case KEYCODE_BUTTON_R2: //游戏手柄
            case KEYCODE_BUTTON_6_R2: //控制器
                return BXJoyConst.KEY_R2;
            case KEYCODE_BUTTON_R1: //游戏手柄
            case KEYCODE_BUTTON_8_R1: //控制器
                return BXJoyConst.KEY_R1;
            case KEYCODE_BUTTON_L2: //游戏手柄
            case KEYCODE_BUTTON_5_L2: //控制器
                return BXJoyConst.KEY_L2;
            case KEYCODE_BUTTON_L1: //游戏手柄
            case KEYCODE_BUTTON_7_L1: //控制器
                return BXJoyConst.KEY_L1;
            case KEYCODE_MENU: //游戏手柄
                return BXJoyConst.KEY_MENU;
            case KEYCODE_BACK: //游戏手柄
                return BXJoyConst.KEY_BACK;
            case KEYCODE_DPAD_UP: //游戏手柄
                return BXJoyConst.KEY_PAD_UP;
            case KEYCODE_DPAD_DOWN: //游戏手柄
                return BXJoyConst.KEY_PAD_DOWN;
            case KEYCODE_DPAD_LEFT: //游戏手柄
                return BXJoyConst.KEY_PAD_LEFT;
            case KEYCODE_DPAD_RIGHT: //游戏手柄
                return BXJoyConst.KEY_PAD_RIGHT;
            case KEYCODE_DPAD_CENTER: //游戏手柄
            case KEYCODE_DPAD_ENTER: //控制器 
                return BXJoyConst.KEY_ENTER;
            case KEYCODE_BUTTON_THUMBL: //游戏手柄
                return BXJoyConst.KEY_LEFT_STICK;
            case KEYCODE_BUTTON_THUMBR: //游戏手柄
                return BXJoyConst.KEY_RIGHT_STICK;
            case KEYCODE_1:
                return BXJoyConst.KEY_NUM_1;
            case KEYCODE_2:
                return BXJoyConst.KEY_NUM_2;
            case KEYCODE_3:
                return BXJoyConst.KEY_NUM_3;
            default:
                return 0;
        }
    }


    /// <summary>
    /// Presses only if the key is not already held, so holding the stick sets the pressed bit once
    /// instead of each time the axis is set.
    /// </summary>
    private void UpdateAixsDown(int keyCode, int key)
    {
        if (IsKeyHold(key))
        {
            return;
        }
        KeyDown(keyCode);
    }

    /// <summary>
    /// Releases only a held key, so an idle stick does not set the released bit over and over.
    /// </summary>
    private void UpdateAixsUp(int keyKeyCod, int key)
    {
        if (IsKeyHold(key))
        {
            KeyUp(keyKeyCod);
        }
    }

    /// <summary>
    /// Only exact values count: x -1 is left, x 1 is right, y -1 is up and y 1 is down, so (-1,
    /// 0.5) presses left and releases any held right, up or down. These are the bits the D-pad
    /// buttons use, so a zero or partial stick also ends a hold that a button started.
    /// </summary>
    private void UpdateAixsKey(Vector2 axis)
    {
        // A centred stick releases all four directions at once.
        if (axis == Vector2.zero)
        {
            UpdateAixsUp(KEYCODE_DPAD_UP, BXJoyConst.KEY_PAD_UP);
            UpdateAixsUp(KEYCODE_DPAD_DOWN, BXJoyConst.KEY_PAD_DOWN);
            UpdateAixsUp(KEYCODE_DPAD_LEFT, BXJoyConst.KEY_PAD_LEFT);
            UpdateAixsUp(KEYCODE_DPAD_RIGHT, BXJoyConst.KEY_PAD_RIGHT);
            return;
        }
        if (axis.x == -1)
        {
            UpdateAixsDown(KEYCODE_DPAD_LEFT, BXJoyConst.KEY_PAD_LEFT);
        }
        else
        {
            UpdateAixsUp(KEYCODE_DPAD_LEFT, BXJoyConst.KEY_PAD_LEFT);
        }
        if (axis.x == 1)
        {
            UpdateAixsDown(KEYCODE_DPAD_RIGHT, BXJoyConst.KEY_PAD_RIGHT);
        }
        else
        {
            UpdateAixsUp(KEYCODE_DPAD_RIGHT, BXJoyConst.KEY_PAD_RIGHT);
        }
        if (axis.y == -1)
        {
            UpdateAixsDown(KEYCODE_DPAD_UP, BXJoyConst.KEY_PAD_UP);
        }
        else
        {
            UpdateAixsUp(KEYCODE_DPAD_UP, BXJoyConst.KEY_PAD_UP);
        }
        if (axis.y == 1)
        {
            UpdateAixsDown(KEYCODE_DPAD_DOWN, BXJoyConst.KEY_PAD_DOWN);
        }
        else
        {
            UpdateAixsUp(KEYCODE_DPAD_DOWN, BXJoyConst.KEY_PAD_DOWN);
        }
    }

    //处理摇杆移动
    public void SetLeftAxis(float x, float y)
    {
        _leftAxis.x = x;
        _leftAxis.y = y;
        UpdateAixsKey(_leftAxis);
    }

    // 查询左摇杆轴数据
    public Vector2 GetLeftAxis()
    {
        return _leftAxis;
    }

    // 右摇杆处理
    public void SetRightAxis(float x, float y)
    {
        // The right stick is only stored and sets no key bits.
        _rightAxis.x = x;
        _rightAxis.y = y;
    }

    public Vector2 GetRightAxis()
    {
        return _rightAxis;
    }
}
