/*
 * Airborne lane change to the right, mirroring the left version. Enter plays the right jump clip,
 * starts the jump move and reports a Right action to TaskManager. JumpMoveUpdate runs each frame
 * from whichever update Constant.isUseFixedUpdate selects. Once the jump is over, IsDropOver
 * decides between run and the falling state. Exit sets the jump-to-over flag only after a finished
 * jump and then ends the jump move.
 */
using UnityEngine;

public class PlayerEntityJumpMoveRight : State<PlayerController>
{
    private static PlayerEntityJumpMoveRight msInstance;
    public static PlayerEntityJumpMoveRight Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityJumpMoveRight();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_jump_right", false);
        entity.JumpMoveStart();
        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(SwipeDirection.Right);
    }
    public override void ExecuteFixed(PlayerController entity)
    {
        if (Constant.isUseFixedUpdate)
        {
            entity.JumpMoveUpdate();
        }
    }
    public override void Execute(PlayerController entity)
    {
        if (!Constant.isUseFixedUpdate)
            entity.JumpMoveUpdate();
        // The jump must be over before leaving; IsDropOver then picks run when the landing is
        // complete and the down state when it is not.
        if (entity.IsJumpOver())
        {
            if (entity.IsDropOver())
            {
                entity.SetAniActionName("hero_run", false);
                entity.ChangeState(PlayerEntityRun.Instance);
            }
            else {
                entity.ChangeState(PlayerEntityDown.Instance);
            }
        }
    }
    public override void Exit(PlayerController entity)
    {
        if (entity.IsJumpOver())
        {
            entity.SetAniBoolParam("hero_jump_to_over", true);
        }
        entity.JumpMoveEnd();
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
                    // A left swipe reverses direction through the mirror state, running Exit here
                    // and Enter there.
                    entity.ChangeState(PlayerEntityJumpMoveLeft.Instance);
                }
                break;
            // A repeated right swipe shifts one more lane while staying in this state, so Enter
            // and JumpMoveStart are not called again.
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                }
                break;
            case SwipeDirection.Down:
                if (entity.IsSetDown())
                {
                    entity.ChangeState(PlayerEntitySetDown.Instance);
                }
                break;
            // Mid-air up swipes are only stored, to be acted on when the run state is entered
            // again.
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
        }
        return default(bool);
    }
}
