/*
 * Jump state for the player state machine, reached through one lazily created shared instance.
 * Enter starts the jump, picks the next of four jump animations in rotation, records the run
 * distance and reports an Up action to TaskManager. Each frame JumpUpdate runs in either
 * ExecuteFixed or Execute, chosen by Constant.isUseFixedUpdate, and once IsJumpOver reports true
 * the state returns to run. Exit works out the distance covered and ends the jump. Swipes in
 * mid-air can branch into a sideways jump or a set-down, and an up swipe is stored for later.
 */
using UnityEngine;

public class PlayerEntityJump : State<PlayerController>
{
    /// <summary>
    /// Only one instance exists, so jumpDistance and jumpActionIndex are shared by every
    /// PlayerController that enters this state.
    /// </summary>
    private static PlayerEntityJump msInstance;
    private float jumpDistance;
    /// <summary>
    /// Counts 0, 1, 2, 3 and back to 0 across successive jumps, choosing the animation for each
    /// jump.
    /// </summary>
    private int jumpActionIndex = 0;
    public static PlayerEntityJump Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityJump();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.JumpStart();
        switch (jumpActionIndex)
        {
                case 0:
                    entity.SetAniActionName("hero_jump", true);
                    entity.AirDribbling(true, jumpActionIndex);
                    break;
                case 1:
                    entity.SetAniActionName("hero_jump_hello", true);
                    entity.AirDribbling(true, jumpActionIndex);
                    break;
                case 2:
                    entity.SetAniActionName("hero_jump_roll1", true);
                    entity.AirDribbling(true, jumpActionIndex);
                    break;
                // The fourth variant passes 0 to AirDribbling rather than its own index of 3.
                case 3:
                    entity.SetAniActionName("hero_jump_roll2", true);
                    entity.AirDribbling(true, 0);
                    break;
        }
        // Example: a jump entered with index 3 raises it to 4, the check below resets it to 0, and
        // the fifth jump plays "hero_jump" again.
        jumpActionIndex++;
        if (jumpActionIndex > 3)
        {
            jumpActionIndex = 0;
        }
        entity.SetAniBoolParam("hero_jump_to_over", false);
        // Snapshot of the run distance taken at take-off; Exit subtracts it.
        jumpDistance = TerrainManagerV3.CurRunDistance;
        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(SwipeDirection.Up);
    }
    public override void ExecuteFixed(PlayerController entity)
    {
        if (Constant.isUseFixedUpdate)
        {
            entity.JumpUpdate();
        }
    }
    public override void Execute(PlayerController entity)
    {
        if (!Constant.isUseFixedUpdate)
            entity.JumpUpdate();
        if (entity.IsJumpOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
        // Turns the snapshot into the distance run during the jump; entering at 120 and leaving at
        // 135 gives 15.
        jumpDistance = TerrainManagerV3.CurRunDistance - jumpDistance;
        // The flag is set only when the jump finished by itself. Leaving early through a swipe
        // keeps the false value that Enter set.
        if (entity.IsJumpOver())
        {
            entity.SetAniBoolParam("hero_jump_to_over", true);
        }
        entity.JumpOver();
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
                    entity.ChangeState(PlayerEntityJumpMoveLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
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
                // A second up swipe cannot jump in mid-air, so it is stored; PlayerEntityRun.Enter
                // checks it and jumps again once this jump ends.
                entity.SaveJumpSwipe();
                break;
        }
        // Every swipe returns false.
        return default(bool);
    }
}
