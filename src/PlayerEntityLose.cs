using UnityEngine;

/// <summary>
/// Death after a front hit in the air: the controller drops the player to the ground and plays the second part.
/// Like the other death states it ignores swipes; a revive leaves it for Run.
/// </summary>
public class PlayerEntityLose1 : State<PlayerController>
{
    private static PlayerEntityLose1 msInstance;
    public static PlayerEntityLose1 Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityLose1();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_lost1_01", true);
        entity.Lose1Start();
    }
    public override void Execute(PlayerController entity)
    {
    }
    public override void Exit(PlayerController entity)
    {
    }
}
/// <summary>
/// Death after a front or second side hit on the ground.
/// </summary>
public class PlayerEntityLose2 : State<PlayerController>
{
    private static PlayerEntityLose2 msInstance;
    public static PlayerEntityLose2 Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityLose2();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_lost2", true);
        entity.Lose2Start();
    }
    public override void Execute(PlayerController entity)
    {
    }
    public override void Exit(PlayerController entity)
    {
    }
}
/// <summary>
/// Death against a moving obstacle; the player is thrown back toward the camera.
/// </summary>
public class PlayerEntityLose3 : State<PlayerController>
{
    private static PlayerEntityLose3 msInstance;
    public static PlayerEntityLose3 Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityLose3();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_lost3", true);
        entity.Lose3Start();
    }
    public override void Execute(PlayerController entity)
    {
    }
    public override void Exit(PlayerController entity)
    {
    }
}
/// <summary>
/// Death by falling through the ground into the water.
/// </summary>
public class PlayerEntityLose4 : State<PlayerController>
{
    private static PlayerEntityLose4 msInstance;
    public static PlayerEntityLose4 Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityLose4();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_lost4", true);
        entity.Lose4Start();
    }
    public override void Execute(PlayerController entity)
    {
    }
    public override void Exit(PlayerController entity)
    {
    }
}
