/*
 * Turns arrow or WASD presses and touch drags into four-way swipe directions and passes each to
 * Global.gamePushSwipe when it is set. Both paths ignore input while the camera is paused outside
 * teaching, while the game is not running, in a tunnel, or under the hit-enemy lock. A drag yields
 * at most one swipe until a latch clears, either when the drag ends or 0.4 s after the swipe.
 */
using UnityEngine;

public class FingerMoveEvent : DynamicScriptBase
{
    /// <summary>
    /// The latch timer: Update accumulates _relesePushTime and calls EndRelesePushEvent once it
    /// reaches RELESE_PUSH_TIME.
    /// </summary>
    public bool _isRelesePushEvent = false;
    public float _relesePushTime = 0;
    public const float RELESE_PUSH_TIME = 0.4f;
	private DragRecognizer _dragDecognizer = null;
    private FingerDownDetector _downDetector = null;
    private bool isPushEvent = false;
    private Vector2 startPoint = Vector2.zero;
    private Vector2 curPoint = Vector2.zero;
    /// <summary>
    /// Swipes made within the current drag; after the first one, the distance threshold rises from
    /// 4 to 20 pixels.
    /// </summary>
    private int moveCount = 0;

	/// <summary>
	/// Degree ranges matched row by row against AngleToDirectionMap. Right appears at both ends so
	/// the range wraps across 0 and 360.
	/// </summary>
	public static float[, ] moveAnagle = new float[, ] { { 0f, 50f }, { 50f, 130f }, { 130f, 230f }, { 230f, 320f }, { 320f, 360f } };
    private static readonly SwipeDirection[] AngleToDirectionMap = { SwipeDirection.Right, SwipeDirection.Up, SwipeDirection.Left, SwipeDirection.Down, SwipeDirection.Right };

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
        _dragDecognizer = GetComponent<DragRecognizer>();
        _downDetector = GetComponent<FingerDownDetector>();
    }

    private void OnEnable()
    {
        _dragDecognizer.OnGesture += OnDrag;
        _downDetector.OnFingerDown += OnDown;
    }

    private void OnDisable()
    {
        _dragDecognizer.OnGesture -= OnDrag;
        _downDetector.OnFingerDown -= OnDown;
    }

    private void OnDown(FingerDownEvent e)
    {
        // Only logs, and only while running outside a tunnel with the hit-enemy lock on.
        if(GameManager.IsRun() == false || GameManager.IsInTunnel() == true)
        {
            return;
        }
        if(GameManager.IsHitEnemyLock() == false)
        {
            return;
        }
        Debug.Log(e.Finger + " Down at " + e.Position + " on object:" + e.Selection);
    }

    void Update()
    {

        if (SingletonManagerBase<GameManager>.GetInstance().CameraContrl.isPause == true && 
            TeachManager.IsTeach() == false)
        {
            return;
        }

        if (GameManager.IsRun() == false || GameManager.IsInTunnel() == true || 
            GameManager.IsHitEnemyLock() == true)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            PushSwipe(SwipeDirection.Up);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            PushSwipe(SwipeDirection.Down);
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
        {
            PushSwipe(SwipeDirection.Left);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
        {
            PushSwipe(SwipeDirection.Right);
        }

        // Sits after the early returns, so the latch timer does not advance while input is
        // blocked.
        UpdateRelesePushEvent();
    }

    private void UpdateRelesePushEvent()
    {
        if (_isRelesePushEvent == false)
        {
            return;
        }

        _relesePushTime += Time.deltaTime;
        if (_relesePushTime >= RELESE_PUSH_TIME)
        {
            EndRelesePushEvent();
        }
    }

    private void StartRelesePushEvent()
    {
        _relesePushTime = 0;
        _isRelesePushEvent = true;
    }

    private void EndRelesePushEvent()
    {
        _isRelesePushEvent = false;
        isPushEvent = false;
        // The next swipe is measured from where the finger is now.
        startPoint = curPoint;
    }

    

    //滑动触发角色动作
    private void OnDrag(DragGesture gesture)
    {

        if (SingletonManagerBase<GameManager>.GetInstance().CameraContrl.isPause == true &&
           TeachManager.IsTeach() == false)
        {
            return;
        }

        if (GameManager.IsRun() == false || GameManager.IsInTunnel() == true ||
            GameManager.IsHitEnemyLock() == true)
        {
            return;
        }

        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            isPushEvent = false;
            startPoint = gesture.StartPosition;
            moveCount = 0;
        }

        if (gesture.Phase == ContinuousGesturePhase.Updated)
        {
            
            curPoint = gesture.Position;
            if (!isPushEvent)
            {
                // The Vector2 points convert implicitly to Vector3 with z set to 0.
                float dis = Vector3.Distance(curPoint, startPoint);
                float movePixelRing = 4.0f;

                if (moveCount > 0)
                {
                    movePixelRing = 20.0f;
                }

                if (dis >= movePixelRing)
                {
                    SwipeDirection _gotAction = GetSwipeDirection(curPoint - startPoint, 1);

                    PushSwipe(_gotAction);
                    isPushEvent = true;
                    StartRelesePushEvent();
                    startPoint = curPoint;
                    moveCount++;
                }
                else
                {
                    // Below the threshold, the start point follows the finger, so distance is
                    // measured per update. A slow drag of 3 pixels per update never reaches 4.
                    startPoint = curPoint;
                }
            }
        }


        if (gesture.Phase == ContinuousGesturePhase.Ended)
        {
            EndRelesePushEvent();
        }

    }

    public static SwipeDirection GetSwipeDirection(Vector2 dir, float tolerance)
    {
        // Example: (1,1) gives 45, which is Right; (0,1) gives 90, which is Up; (-1,0) gives 180,
        // which is Left. At shared bounds such as 50, the earlier row wins.
        float angle = NormalizeAngle360(Mathf.Rad2Deg * Mathf.Atan2(dir.y, dir.x));

        // Float rounding can turn a tiny negative angle plus 360 into exactly 360; this brings it
        // back to 0.
        if (angle >= 360)
        {
            angle -= 360.0f;
        }

        for (int i = 0; i < AngleToDirectionMap.Length; i++)
        {
            float a0 = moveAnagle[i, 0];
            float a1 = moveAnagle[i, 1];

            if (angle >= a0 && angle <= a1)
            {
                return AngleToDirectionMap[i];
            }
        }

        Debug.Log("GetSwipeDirection|" + angle);

        // A zero vector does not reach here, because Atan2(0,0) is 0 and maps to Right.
        return SwipeDirection.Non;
    }

    public static float NormalizeAngle360(float angleInDegrees)
    {
        // C# % keeps the dividend's sign, so -90 stays -90 and the next step turns it into 270.
        angleInDegrees %= 360.0f;

        if (angleInDegrees < 0.0f)
        {
            angleInDegrees += 360;
        }

        return angleInDegrees;
    }

    private void PushSwipe(SwipeDirection dir)
    {
        if (Global.gamePushSwipe != null)
        {
            Global.gamePushSwipe(dir);
        }
    }
}
