/*
 * Slide that follows a set-down landing. Enter sets the set-down-to-run flag, starts the set-down
 * slide and the slide, and starts a fresh stopwatch. Execute returns to run once
 * IsSetDownShovelTimeOver reports true. Exit stops the stopwatch and ends the slide. Swipes can
 * cut the slide short with a lane change or a jump, and further down swipes are ignored.
 */
using UnityEngine;
using System.Diagnostics;

public class PlayerEntitySetDownShovel : State<PlayerController>
{
    /// <summary>
    /// A new Stopwatch is created on each Enter and stopped in Exit, so Exit expects Enter to have
    /// run first.
    /// </summary>
    Stopwatch downStart;
    private static PlayerEntitySetDownShovel msInstance;
    public static PlayerEntitySetDownShovel Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntitySetDownShovel();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        // This flag was cleared in PlayerEntitySetDown.Enter; setting it here lets the animator
        // leave the set-down clip.
        entity.SetAniBoolParam("hero_setdown_to_run",true);
        entity.SetDownShovelStart();
        entity.ShovelStart();
        downStart = new Stopwatch();
        downStart.Start();
    }
    public override void Execute(PlayerController entity)
    {
        
        // The slide ends on a timed check in the entity, not on the stopwatch held here.
        if (entity.IsSetDownShovelTimeOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
        downStart.Stop();
        entity.ShovelOver();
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
            // Unlike the airborne states, this state can jump straight away, because the player
            // has landed.
            case SwipeDirection.Up:
                if (entity.IsJump())
                {
                    entity.ChangeState(PlayerEntityJump.Instance);
                }
                break;
            // A down swipe is ignored here because the player is already sliding.
            case SwipeDirection.Down:
                break;
        }
        return default(bool);
    }
}
