/*
 * Keeps one player's key and stick state in a BXjoystickKey and adds an optional stick throttle.
 * With IsAxisDeayContorl on, stick events are ignored while IsDelayTime is above zero, any nonzero
 * left or right value restarts it at DELAYTIME, and BXJoystick's late update counts it down and
 * zeroes the sticks each frame. IsActive and IsGamePad are only stored here and are set by the key
 * callbacks.
 */
using UnityEngine;

public class BXPlayer
{
    private bool _isActive;
    private bool _isGamePad = true;
    public const float DELAYTIME = 0.4f;
    private bool _isAxisDeayContorl = false;

    /// <summary>
    /// Starts at DELAYTIME, so with the throttle on, the first stick input is ignored until 0.4 s
    /// have been counted down.
    /// </summary>
    private float _isDelayTime = DELAYTIME;

    private BXjoystickKey _joystick;

    public BXPlayer()
    {
        _joystick = new BXjoystickKey();
    }

    //轴控制
    public bool IsAxisDeayContorl
    {
        set { _isAxisDeayContorl = value; }
        get { return _isAxisDeayContorl; }
    }

    public float IsDelayTime
    {
        set { _isDelayTime = value; }
        get { return _isDelayTime; }
    }

    public bool IsActive
    {
        set { _isActive = value; }
        get { return _isActive; }
    }

    public bool IsGamePad
    {
        set { _isGamePad = value; }
        get { return _isGamePad; }
    }

    public bool GetButtonDown(int key)
    {
        return _joystick.IsKeyDown(key);
    }

    public bool GetButtonUp(int key)
    {
        return _joystick.IsKeyUp(key);
    }

    public bool GetButtonHold(int key)
    {
        return _joystick.IsKeyHold(key);
    }

    public Vector2 GetLeftStickAxis()
    {
        return _joystick.GetLeftAxis();
    }

    public Vector2 GetRightStickAxis()
    {
        return _joystick.GetRightAxis();
    }

    //按键处理
    public void onKeyDown(int keyCode)
    {
        _joystick.KeyDown(keyCode);
    }

    public void onKeyUp(int keyCode)
    {
        _joystick.KeyUp(keyCode);

    }

    //处理摇杆移动
    public void setLeftAxis(float x, float y)
    {
        _joystick.SetLeftAxis(x, y);
    }

    public void setRightAxis(float x, float y)
    {
        _joystick.SetRightAxis(x, y);
    }

    public void onGenericMotionEvent(float leftAxisX, float leftAxisY)
    {
        if (_isAxisDeayContorl && _isDelayTime > 0)
        {
            return;
        }
        _joystick.SetLeftAxis(leftAxisX, leftAxisY);
        // Left and right sticks share one timer, so input on either one blocks both.
        if (leftAxisX != 0 || leftAxisY != 0)
        {
            _isDelayTime = DELAYTIME;
        }
    }

    //右摇杆
    public void onGenericMotionRightEvent(float rightAxisX, float rightAxisY)
    {
        if (_isAxisDeayContorl && _isDelayTime > 0)
        {
            return;
        }
        _joystick.SetRightAxis(rightAxisX, rightAxisY);
        if (rightAxisX != 0 || rightAxisY != 0)
        {
            _isDelayTime = DELAYTIME;
        }
    }

    public void LateUpdateKey()
    {
        _joystick.LateUpdateKey();
    }

    public void ClearKey()
    {
        _joystick.ClearKey();
    }

    /// <summary>
    /// Setting the left stick to zero also releases any D-pad key the stick was holding.
    /// </summary>
    public void ClearAxis()
    {
        setLeftAxis(0, 0);
        setRightAxis(0, 0);
    }
}
