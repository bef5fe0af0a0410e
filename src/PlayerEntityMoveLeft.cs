/*
 * Ground lane change to the left. Enter plays the run-left clip, starts the move with TMoveStart
 * and reports a Left action to TaskManager. TMoveUpdate advances the move from either the fixed or
 * the regular update, chosen by Constant.isUseFixedUpdate. When IsMoveEnd passes, the state goes
 * to falling if the player is not grounded and to run if it is. Swipes during the move can chain
 * another lane change or start a slide, and an up swipe is stored.
 */
using UnityEngine;

public class PlayerEntityMoveLeft : State<PlayerController>
{
    private static PlayerEntityMoveLeft msInstance;
    public static PlayerEntityMoveLeft Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityMoveLeft();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_run_left", true);
        entity.TMoveStart();
        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(SwipeDirection.Left);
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
        // 0.4 is passed to IsMoveEnd here, while the right move passes 0.3.
        if (entity.IsMoveEnd(0.4f))
        {
            // After the lane change the ground is checked again, and a player without ground under
            // it falls through the down state instead of running.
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
                    // A repeated left swipe asks ChangeState for this same state's instance rather
                    // than staying put, as the jump-move states do.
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
                // An up swipe is stored rather than starting a jump; PlayerEntityRun.Enter acts on
                // it once the move ends.
                entity.SaveJumpSwipe();
                break;
            case SwipeDirection.Down:
                // A down swipe can cut the lane change short and go straight into a slide.
                if (entity.IsShovel())
                {
                    entity.ChangeState(PlayerEntityShovel.Instance);
                }
                break;
        }
        return default(bool);
    }
}
