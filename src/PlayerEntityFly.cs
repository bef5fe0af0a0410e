using UnityEngine;

/// <summary>
/// Plane flight: the takeoff climb, then the flight itself until the plane buffer ends and the fall begins.
/// Lane changes are taken only after the climb, while the takeoff tween no longer owns the x position.
/// </summary>
public class PlayerEntityFlyTakeoff : State<PlayerController>
{
    private static PlayerEntityFlyTakeoff msInstance;
    private bool isTakeoffEnd;
    public static PlayerEntityFlyTakeoff Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityFlyTakeoff();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_fly_to_run", false);
        entity.SetAniActionName("hero_drive", true);
        entity.FlyTakeoffStart();
        isTakeoffEnd = false;
    }
    public override void Execute(PlayerController entity)
    {
        if (!isTakeoffEnd && !entity.IsFlyTakeOff())
        {
            isTakeoffEnd = true;
            entity.FlyTakeoffEnd();
        }
    }
    public override void Exit(PlayerController entity)
    {
        // A flight ended during the climb still puts the plane into flight before its fall.
        if (!isTakeoffEnd)
        {
            isTakeoffEnd = true;
            entity.FlyTakeoffEnd();
        }
    }
    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        if (!isTakeoffEnd)
        {
            return default(bool);
        }
        SwipeDirection md = (SwipeDirection) msg.mMsg;
        switch(md)
        {
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                    entity.SetAniActionName("hero_flay_left", true);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.SetAniActionName("hero_flay_right", true);
                }
                break;
        }
        return default(bool);
    }
}
/// <summary>
/// The plane is damaged and falls away; the parachute opens when the controller reports the fall finished.
/// </summary>
public class PlayerEntityFlyFlayFall : State<PlayerController>
{
    private static PlayerEntityFlyFlayFall msInstance;
    public static PlayerEntityFlyFlayFall Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityFlyFlayFall();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_flay_fall", true);
        entity.FlyFallStart();
    }
    public override void Execute(PlayerController entity)
    {
        if (entity.IsFlyFallFinish())
        {
            entity.ChangeState(PlayerEntityFlyFlayParachute.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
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
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                }
                break;
        }
        return default(bool);
    }
}
/// <summary>
/// Parachute descent under gravity; a sideways swipe drifts into the left or right landing state, and touching
/// the ground in any of the three ends the flight in Run.
/// </summary>
public class PlayerEntityFlyFlayParachute : State<PlayerController>
{
    private static PlayerEntityFlyFlayParachute msInstance;
    public static PlayerEntityFlyFlayParachute Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityFlyFlayParachute();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_parachute", true);
        entity.ParachuteStart();
        // The controller marks the drop over once it is grounded in a parachute state.
        entity.DropStart();
    }
    public override void Execute(PlayerController entity)
    {
        Land(entity);
    }
    public override void Exit(PlayerController entity)
    {
    }
    /// <summary>
    /// Shared by the landing states: once grounded, the parachute is dropped and the flight ends. Done here
    /// rather than in Exit, because moving between the parachute states must keep the parachute.
    /// </summary>
    public static void Land(PlayerController entity)
    {
        if (!entity.IsDropOver())
        {
            return;
        }
        entity.ParachuteExit();
        entity.FlyExit();
        entity.SetAniBoolParam("hero_fly_to_run", true);
        entity.ChangeState(PlayerEntityRun.Instance);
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
                    entity.ChangeState(PlayerEntityFlyFlayLandLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityFlyFlayLandRight.Instance);
                }
                break;
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
        }
        return default(bool);
    }
}
/// <summary>
/// Parachute drift to the left until landing.
/// </summary>
public class PlayerEntityFlyFlayLandLeft : State<PlayerController>
{
    private static PlayerEntityFlyFlayLandLeft msInstance;
    public static PlayerEntityFlyFlayLandLeft Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityFlyFlayLandLeft();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_flay_land_l", true);
    }
    public override void Execute(PlayerController entity)
    {
        PlayerEntityFlyFlayParachute.Land(entity);
    }
    public override void Exit(PlayerController entity)
    {
    }
    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        SwipeDirection md = (SwipeDirection) msg.mMsg;
        switch(md)
        {
            case SwipeDirection.Left:
                // A further left swipe moves another lane without restarting the drift.
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityFlyFlayLandRight.Instance);
                }
                break;
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
        }
        return default(bool);
    }
}
/// <summary>
/// Mirror of PlayerEntityFlyFlayLandLeft for the drift to the right.
/// </summary>
public class PlayerEntityFlyFlayLandRight : State<PlayerController>
{
    private static PlayerEntityFlyFlayLandRight msInstance;
    public static PlayerEntityFlyFlayLandRight Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityFlyFlayLandRight();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_flay_land_r", true);
    }
    public override void Execute(PlayerController entity)
    {
        PlayerEntityFlyFlayParachute.Land(entity);
    }
    public override void Exit(PlayerController entity)
    {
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
                    entity.ChangeState(PlayerEntityFlyFlayLandLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                }
                break;
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
        }
        return default(bool);
    }
}
