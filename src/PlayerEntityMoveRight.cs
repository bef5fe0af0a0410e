/*
 * Ground lane change to the right, mirroring the left version. Enter plays the run-right clip,
 * starts the move and reports a Right action to TaskManager. TMoveUpdate runs from either the
 * fixed or the regular update, depending on Constant.isUseFixedUpdate. When IsMoveEnd passes, the
 * grounded check chooses between falling and running. Swipes during the move can chain another
 * lane change or start a slide, and an up swipe is stored for the run state.
 */
using UnityEngine;

public class PlayerEntityMoveRight : State<PlayerController>
{
    private static PlayerEntityMoveRight msInstance;
    public static PlayerEntityMoveRight Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityMoveRight();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_run_right", true);
        entity.TMoveStart();
        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(SwipeDirection.Right);
    }
    
    public override void ExecuteFixed(PlayerController entity)
    {
        if (Constant.isUseFixedUpdate)
        {
            entity.TMoveUpdate();
        }
    }

    public override void Execute(PlayerController entity)
    {
        if (!Constant.isUseFixedUpdate)
            entity.TMoveUpdate();
        // The threshold passed here is 0.3, smaller than the 0.4 used by the left move.
        if (entity.IsMoveEnd(0.3f))
        {
            // The ground is checked only after the move ends; a player without ground goes to the
            // down state instead of run.
            if (!entity.IsGrounded())
            {
                entity.ChangeState(PlayerEntityDown.Instance);
            }
            else {
                entity.ChangeState(PlayerEntityRun.Instance);
            }
        }
    }
    public override void Exit(PlayerController entity)
    {
        entity.TMoveEnd();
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
            // A repeated right swipe asks ChangeState for this same state's instance again.
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityMoveRight.Instance);
                }
                break;
            case SwipeDirection.Up:
                // An up swipe is stored rather than acted on; the run state replays it on entry.
                entity.SaveJumpSwipe();
                break;
            case SwipeDirection.Down:
                if (entity.IsShovel())
                {
                    entity.ChangeState(PlayerEntityShovel.Instance);
                }
                break;
        }
        return default(bool);
    }
}
