/*
 * Plain running state. It does nothing per frame, so every way out is a swipe handled in OnMessage
 * or an up swipe stored earlier that is replayed on entry. Left and right swipes start lane moves,
 * up starts a jump and down starts a slide, each only when the matching entity check allows it.
 */
using UnityEngine;

public class PlayerEntityRun : State<PlayerController>
{
    private static PlayerEntityRun msInstance;
    public static PlayerEntityRun Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityRun();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        // Replays an up swipe that was stored while jumping, moving or setting down. If a jump is
        // allowed at that point, the run state is left at once for a new jump.
        if(entity.IsSaveJumpSwipe())
        {
            if (entity.IsJump())
            {
                entity.ChangeState(PlayerEntityJump.Instance);
            }
            // The return ends Enter whether or not the stored swipe led to a jump.
            return;
        }
    }
    public override void Execute(PlayerController entity)
    {
    }
    public override void Exit(PlayerController entity)
    {
    }
    public override bool OnMessage(PlayerController entity,Telegram msg)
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
                // Jumping is possible only from the ground states; airborne states store the up
                // swipe instead.
                if (entity.IsJump())
                {
                    entity.ChangeState(PlayerEntityJump.Instance);
                }
                break;
            case SwipeDirection.Down:
                if(entity.IsShovel())
                {
                    entity.ChangeState(PlayerEntityShovel.Instance);
                }
                break;
        }
        return default(bool);
    }
    
}
