/*
 * Idle and home-screen states for the player. The two home move states play a move clip, call
 * ChangeHomeHeroMove, and return to the free idle state once isChangeHomeHeroMove reports false.
 * The free idle state and the start state each reset HomeManager's _freeTime and call FreeStart,
 * then go to run when IsFreeToRun allows. The special idle state cycles through three extra idle
 * animations, one per entry, two of which spawn effects, and goes back to free idle after a delay.
 * Each class has one lazily created instance shared by every entity.
 */
using UnityEngine;
using System.Collections;

public class PlayerEntityHomeMoveL : State<PlayerController>
{
    private static PlayerEntityHomeMoveL msInstance;
    public static PlayerEntityHomeMoveL Instance {
        get {
                if (msInstance == null)
                {
                    msInstance = new PlayerEntityHomeMoveL();
                }
                return msInstance;
            }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_mover", true);
        entity.ChangeHomeHeroMove();
    }
    public override void Execute(PlayerController entity)
    {
        // Stays in this state while the home move is in progress and drops back to free idle once
        // it has finished.
        if(!entity.isChangeHomeHeroMove())
        {
            entity.ChangeState(PlayerEntityFree.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {   
    }
}
public class PlayerEntityHomeMoveR : State<PlayerController>
{
    private static PlayerEntityHomeMoveR msInstance;
    public static PlayerEntityHomeMoveR Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityHomeMoveR();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_movel", true);
        entity.ChangeHomeHeroMove();
    }
    public override void Execute(PlayerController entity)
    {
        // Returns to free idle once isChangeHomeHeroMove reports the move finished.
        if (!entity.isChangeHomeHeroMove())
        {
            entity.ChangeState(PlayerEntityFree.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
    }
}
public class PlayerEntityFree : State<PlayerController>
{
    private static PlayerEntityFree msInstance;
    public static PlayerEntityFree Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFree();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        // Resets HomeManager's idle timer each time free idle is entered.
        SingletonManagerBase<HomeManager>.GetInstance()._freeTime = 0;
        entity.FreeStart();
        entity.SetAniBoolParam("hero_free_to_run", false);
        entity.SetAniActionName("hero_free",false);
    }
    public override void Execute(PlayerController entity)
    {
        // ChangeState runs first, so PlayerEntityRun.Enter, which may jump straight away on a
        // stored swipe, runs before the free-to-run flag below is set.
        if(entity.IsFreeToRun())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
            entity.SetAniBoolParam("hero_free_to_run", true);
        }
    }
    public override void Exit(PlayerController entity)
    {
    }
}
public class PlayerEntityHeroStrat : State<PlayerController>
{
    private static PlayerEntityHeroStrat msInstance;
    public static PlayerEntityHeroStrat Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityHeroStrat();
            }
            return msInstance;
        }
    }
    public override void Enter(PlayerController entity)
    {
        SingletonManagerBase<HomeManager>.GetInstance()._freeTime = 0;
        entity.FreeStart();
        entity.SetAniActionName("hero_strat", false);
    }
    public override void Execute(PlayerController entity)
    {
        if (entity.IsFreeToRun())
        {
            // Here the start-to-run flag is set before ChangeState, the opposite order from
            // PlayerEntityFree.
            entity.SetAniBoolParam("hero_start_to_run", true);
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }
    public override void Exit(PlayerController entity)
    {
    }
}
/// <summary>
/// Extra idle animations, one per entry, cycling through three variants. Because the instance is
/// shared, the fields below stay in place between entries and Exit must release whatever the last
/// entry created.
/// </summary>
public class PlayerEntitySpecialFree : State<PlayerController>
{
    private static PlayerEntitySpecialFree msInstance;
    private EffectBase _bollEffect;
    private Coroutine _lookMapCoroutine;
    private EffectBase _lockMapEffect;
    /// <summary>
    /// Set on each Enter so ReleaseEffect can stop the coroutine on the same MonoBehaviour that
    /// started it.
    /// </summary>
    private PlayerController _playerContorller;
    public static PlayerEntitySpecialFree Instance
    {
        get {
            if (msInstance == null)
            {
                msInstance = new PlayerEntitySpecialFree();
            }
            return msInstance;
        }
    }
    private int count = 0;
    private float delayTime = 0;
    /// <summary>
    /// Each handle is nulled after release, so a second call finds nothing left and does nothing.
    /// </summary>
    private void ReleaseEffect()
    {
        if(_bollEffect!=null)
        {
            _bollEffect.DestoryThis();
            _bollEffect = null;
        }
        if (_lookMapCoroutine!=null)
        {
            _playerContorller.StopCoroutine(_lookMapCoroutine);
            _lookMapCoroutine = null;
        }
        if (_lockMapEffect!=null)
        {
            _lockMapEffect.DestoryThis();
            _lockMapEffect = null;
        }
    }

    public override void Enter(PlayerController entity)
    {
        _playerContorller = entity;
        switch(count)
        {
            case 0:
            entity.SetTrigger("free_to_free1");
            break;
            case 1:
            entity.SetTrigger("free_to_free2");
            // The second variant spawns a pooled effect, resets its scale and attaches it under
            // the player.
            _bollEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.piqiu);
            _bollEffect.transform.localScale = Vector3.one;
            Global.AddParentInitial(_bollEffect.transform,entity.transform);
            _bollEffect.ReStart(true);
            break;
            case 2:
            // The third variant runs a coroutine; its effect appears only after the wait inside
            // CreateLookMap.
            _lookMapCoroutine = entity.StartCoroutine(CreateLookMap(entity));
            break;
        }
        // Example: entries with count 0, 1, 2 play the three variants, then 3 is reset to 0 so the
        // fourth entry plays the first variant again.
        count++;
        if(count > 2)
        {
            count = 0;
        }
        delayTime = 0;
    }
    private IEnumerator CreateLookMap(PlayerController entity)
    {
        entity.SetTrigger("free_to_free3");
        // If Exit runs within these 1.4 seconds, ReleaseEffect stops the coroutine and the
        // look-map effect is never spawned.
        yield return new WaitForSeconds(1.4f);
        _lockMapEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_lookmap);
        // The effect follows the player's left-hand root.
        _lockMapEffect.Target = entity.HandLeftRoot;
        _lockMapEffect.ReStart(false);
    }
    public override void Execute(PlayerController entity)
    {
        // Both conditions must hold: more than 1.5 seconds since entry and the animator back on
        // "hero_free". The check runs before the increment, so the first frame always sees 0.
        if (delayTime > 1.5f && entity.IsActionPlay("hero_free"))
        {
            entity.ChangeState(PlayerEntityFree.Instance);
        }
        delayTime += Time.deltaTime;
    }
    public override void Exit(PlayerController entity)
    {
        // Leaving by any route releases the effects and the coroutine from this entry.
        ReleaseEffect();
    }
}
