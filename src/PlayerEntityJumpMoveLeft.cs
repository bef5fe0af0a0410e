/*
 * Airborne lane change to the left. Enter plays the left jump clip, starts the sideways jump move
 * and reports a Left action to TaskManager. JumpMoveUpdate runs each frame from either the fixed
 * or the regular update, depending on Constant.isUseFixedUpdate. When the jump is over, the state
 * goes to run if the drop has also finished, and to the falling state if not. Exit raises the
 * jump-to-over flag only after a finished jump, then ends the jump move.
 */
using UnityEngine;

public class PlayerEntityJumpMoveLeft : State<PlayerController>
{
    private static PlayerEntityJumpMoveLeft msInstance;
    public static PlayerEntityJumpMoveLeft Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityJumpMoveLeft();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_jump_left", false);
        entity.JumpMoveStart();
        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(SwipeDirection.Left);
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
        // Both checks are needed to leave this state: the jump must be over, and IsDropOver then
        // decides between landing in run and continuing to fall.
        if (entity.IsJumpOver())
        {
            if (entity.IsDropOver())
            {
                entity.SetAniActionName("hero_run", false);
                entity.ChangeState(PlayerEntityRun.Instance);
            }
            else {
                // The jump has ended but the drop has not, so the player keeps falling in the down
                // state.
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
            // A repeated left swipe shifts another lane but keeps this state, so Enter does not
            // run again and the current jump move carries on.
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    // A right swipe reverses direction by switching to the mirror state, which
                    // runs Exit here and Enter there.
                    entity.ChangeState(PlayerEntityJumpMoveRight.Instance);
                }
                break;
            case SwipeDirection.Down:
                if (entity.IsSetDown())
                {
                    entity.ChangeState(PlayerEntitySetDown.Instance);
                }
                break;
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
        }
        return default(bool);
    }
}
