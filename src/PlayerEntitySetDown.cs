/*
 * Quick descent from the air, entered on a down swipe. Enter plays the set-down clip, clears the
 * set-down-to-run flag and starts the set-down. Once IsSetDownOver passes, the state hands over to
 * the set-down slide. Up swipes are stored, and all other swipes are ignored until then.
 */
using UnityEngine;

public class PlayerEntitySetDown : State<PlayerController>
{
    private static PlayerEntitySetDown msInstance;
    public static PlayerEntitySetDown Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntitySetDown();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_jump_setdown", false);
        // Cleared here and set to true by PlayerEntitySetDownShovel.Enter, so the animator's exit
        // to running waits for that state.
        entity.SetAniBoolParam("hero_setdown_to_run",false);
        entity.SetDownStart();
    }
    public override void Execute(PlayerController entity)
    {
        if (entity.IsSetDownOver())
        {
            entity.ChangeState(PlayerEntitySetDownShovel.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
        entity.SetDownEnd();
    }
    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        SwipeDirection md = (SwipeDirection) msg.mMsg;
        // Only Up is handled; left, right and down swipes are ignored during the descent.
        switch(md)
        {
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
        }
        return default(bool);
    }
}
