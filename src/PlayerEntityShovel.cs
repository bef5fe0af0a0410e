/*
 * Ground slide started by a down swipe. Enter clears the shovel-to-run flag, plays the slide clip,
 * starts the slide, resets a lock timer and reports a Down action to TaskManager. Execute adds
 * frame time to the timer, advances the slide, and returns to run when the slide is over. Exit
 * sets the flag, ends the slide and resets the timer. IsUnLock reports whether the timer has
 * passed a short lock time.
 */
using UnityEngine;

public class PlayerEntityShovel : State<PlayerController>
{
    private static PlayerEntityShovel msInstance;
    /// <summary>
    /// Seconds spent in this slide; the shared instance resets it in both Enter and Exit.
    /// </summary>
    private float lockTimeCount;
    /// <summary>
    /// Lock time in seconds read by IsUnLock.
    /// </summary>
    private float lockTime = 0.15f;
    public static PlayerEntityShovel Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityShovel();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_shovel_to_run",false);
        entity.SetAniActionName("hero_shovel",true);
        entity.ShovelStart();
        lockTimeCount = 0;
        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(SwipeDirection.Down);
    }
    public bool IsUnLock()
    {
        // The comparison is strict: at 60 fps nine frames add up to about 0.15 and may not pass,
        // while ten frames give about 0.167, which does.
        return lockTimeCount > lockTime;
    }
    public override void Execute(PlayerController entity)
    {
        lockTimeCount += Time.deltaTime;
        entity.ShovelUpdate();
        if (entity.IsShovelOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_shovel_to_run",true);
        entity.ShovelOver();
        lockTimeCount = 0;
    }
    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        SwipeDirection md = (SwipeDirection) msg.mMsg;
        switch(md)
        {
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                    entity.ChangeState(PlayerEntityMoveLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityMoveRight.Instance);
                }
                break;
            case SwipeDirection.Up:
                if (entity.IsJump())
                {
                    entity.ChangeState(PlayerEntityJump.Instance);
                }
                break;
            case SwipeDirection.Down:
                // A down swipe during a slide requests this same state again through ChangeState.
                if (entity.IsShovel())
                {
                    entity.ChangeState(PlayerEntityShovel.Instance);
                }
                break;
        }
        return default(bool);
    }
}
