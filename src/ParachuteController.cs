/*
 * Drives a parachute prop through its animator and a backward slide. Init clears the discard flag
 * and restarts the opening clip from its first frame. Discard sets that flag so the animator can
 * switch clips. Move starts a slide that LateUpdate applies every frame while the game runs.
 * BindingCompent must fill the animator before Init or Discard is called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 降落伞
/// </summary>
public class ParachuteController : DynamicScriptBase {
    const string IS_DISCARD = "is_discard";
    const string ACTION_HERO_PARACHUTE_OPEN = "hero_Parachute_open";
    const string ACTION_HERO_PARACHUTE_DOWN = "hero_Parachute_down";
    const string ACTION_HERO_PARACHUTE_DISCARD = "hero_Parachute_discard";
    Animator ani;
    bool isRemoveTarget = false;
    protected override void BindingCompent(DllManager dllManager)
    {
        dllManager.BindingCompent(this._thisTransform, 0, out ani);
    }
    private void Start()
    {
    }
    private void Update()
    {

    }
    private void LateUpdate()
    {
        // The slide needs both Move to have been called and the game to be running; Init turns it
        // off again until the next Move.
        if (!isRemoveTarget || !GameManager.IsRun())
            return;
        float gameSped = TerrainManagerV3.GameSpeedTimeNow;

        // The step is gameSped units along local back per LateUpdate call, not scaled by frame
        // time, so a speed of 2 moves the prop 2 units each frame.
        transform.Translate(Vector3.back * 1 * gameSped);
    }
    public void Move()
    {
        isRemoveTarget = true;
    }
    public void Init()
    {
        isRemoveTarget = false;
        ani.SetBool(IS_DISCARD, false);
        ani.Play(ACTION_HERO_PARACHUTE_OPEN, -1, 0);
    }
    public void Discard()
    {
        ani.SetBool(IS_DISCARD, true);
    }
}
