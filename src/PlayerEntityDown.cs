using UnityEngine;

/// <summary>
/// Fall after leaving the ground without a jump: off an edge while running or changing lanes, or at the end of an
/// airborne lane change; lands in Run.
/// </summary>
public class PlayerEntityDown : State<PlayerController>
{
    private static PlayerEntityDown msInstance;
    public static PlayerEntityDown Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityDown();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_down_to_run", false);
        entity.SetAniActionName("hero_down", false);
        // The controller marks the drop over once it is grounded in this state.
        entity.DropStart();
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
        entity.SetAniBoolParam("hero_down_to_run", true);
        entity.DropEnd();
    }
    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        SwipeDirection md = (SwipeDirection) msg.mMsg;
        switch(md)
        {
            case SwipeDirection.Left:
                // Lane changes are applied without leaving the fall.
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
