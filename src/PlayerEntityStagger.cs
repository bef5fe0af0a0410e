/*
 * Stagger after a collision. Before switching here, callers set the public TypeCol and
 * IsChangeLane fields. These stay on the shared instance, so values from the last stagger remain
 * until they are set again. Enter shakes the camera, starts a drop, ends any jump move, can send
 * the player back to the previous lane, and picks a left, right or trip clip from the collider
 * side. The static isStageer stays true from Enter until Exit. The state returns to run once the
 * drop ends.
 */
using UnityEngine;

public class PlayerEntityStagger : State<PlayerController>
{
    private static PlayerEntityStagger msInstance;
    public TypeCollider TypeCol;
    public bool IsChangeLane;
    /// <summary>
    /// A static flag other code can read; Enter sets it and Exit clears it.
    /// </summary>
    public static bool isStageer;
    public static PlayerEntityStagger Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityStagger();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
            CameraShakeController.Instance.ShakeStagger();
            isStageer = true;
            entity.DropStart();
            // Ends any sideways jump move that was running when the collision happened.
            entity.JumpMoveEnd();
            // When set, the player is sent back to the lane they were leaving.
            if (IsChangeLane)
                entity.GotoLastLane();
            entity.SetAniBoolParam("hero_stagger_to_run", false);
            // The left clip covers the plain left side and two left corners, the right clip covers
            // the matching right ones, and every other collider type plays the trip clip.
            if(TypeCol == TypeCollider.left || TypeCol == TypeCollider.left_CornerA || TypeCol == TypeCollider.left_CornerC)
            {
                entity.SetAniActionName("hero_stagger_l",false);
            }
            else if (TypeCol == TypeCollider.right || TypeCol == TypeCollider.right_CornerB || TypeCol == TypeCollider.right_CornerD)
            {
                entity.SetAniActionName("hero_stagger_r",false);
            }
            else {
                entity.SetAniActionName("hero_trip",false);
            }
    }
    public override void Execute(PlayerController entity)
    {
        if (entity.IsDropOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_stagger_to_run", true);
        entity.DropEnd();
        isStageer = false;
    }
    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        SwipeDirection md = (SwipeDirection) msg.mMsg;
        switch(md)
        {
            // Lane swipes move the player without leaving the stagger, so the drop and its clip
            // continue.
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
