/*
 * Adds headlights and a one-time pass-by warning to a terrain car. On start, a dynamic object with
 * objectType 1 and a nonzero typeParam gets a light effect on each side. Once the car is shown and
 * comes within carLightFlickerDistance ahead of the player, Flicker blinks the lights on a
 * coroutine run by TerrainManagerV3 and plays horn and pass sounds. Hiding the car releases it,
 * and release stops that coroutine and destroys the light effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TerrainCarObject : TerrainObject {

    #region car light

    Transform light_left_root;
    Transform light_right_root;

    EffectBase _ligth_left;
    EffectBase _ligth_right;
    EffectBase _ligth_left_flicker;
    EffectBase _ligth_right_flicker;

    bool isFlicker = false;

    Coroutine coroutine;
    /// <summary>
    /// The light anchors are found by path under the car's transform, and the lights are placed
    /// under them on start.
    /// </summary>
    protected override void AwakeBase() {
        base.AwakeBase();
        light_left_root = _thisTransform.Find("Offset/Light_Left");
        light_right_root = _thisTransform.Find("Offset/Light_Right");
    }
    public override void CallThisStartDelegate() {
        if (data.type == BITypeV2.Dynamic && infPo.objectType == 1) {
            EffectId id = this.GetLigthEffectId();
            if (id != EffectId.none) {
                _ligth_left = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(id);
                // AutoRelease is turned off so the lights stay until CallThisReleaseDelegate
                // destroys them.
                _ligth_left.AutoRelease = false;
                _ligth_right = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(id);
                _ligth_right.AutoRelease = false;
                Global.AddParentInitial(_ligth_left.transform, light_left_root);
                Global.AddParentInitial(_ligth_right.transform, light_right_root);
            }
        }

        // These are reset after the lights are spawned so that a pooled car can flicker again on
        // each use.
        coroutine = null;
        isFlicker = false;
        base.CallThisStartDelegate();
    }

    public override void CallThisHideDelegate() {
        base.CallThisHideDelegate();
        CallThisReleaseDelegate();
    }
    /// <summary>
    /// Maps typeParam to a light effect id as 43 + (typeParam - 2): typeParam 2 gives 43 and
    /// typeParam 3 gives 44. An objectType other than 1, or a typeParam of 0, gives none.
    /// </summary>
    EffectId GetLigthEffectId() {
        int type = infPo.typeParam;
        if (infPo.objectType != 1 || type == 0) {
            return EffectId.none;
        }
        int typeIndex = 2;
        return (EffectId)(43 + (type - typeIndex));
    }
    public override void CallThisReleaseDelegate() {
        // The coroutine runs on the TerrainManagerV3 singleton, not on the car, so it must be
        // stopped there; if the manager is gone, the stop is skipped.
        if (coroutine != null) {
            TerrainManagerV3 manager = SingletonManagerBase<TerrainManagerV3>.GetInstance();
            if (manager != null)
                manager.StopCoroutine(coroutine);
        }
        ReleaseEffect(_ligth_left);
        _ligth_left = null;
        ReleaseEffect(_ligth_right);
        _ligth_right = null;
        ReleaseEffect(_ligth_left_flicker);
        _ligth_left_flicker = null;
        ReleaseEffect(_ligth_right_flicker);
        _ligth_right_flicker = null;
        base.CallThisReleaseDelegate();
    }
    private void ReleaseEffect(EffectBase effect) {
        if (effect != null) {
            effect.DestoryThis();
        }
    }
    private void HideEffectBase(EffectBase effect, bool isShow = false) {
        if (effect != null) {
            if (isShow) {
                effect.ReStart(true);
            } else {
                effect.StopParticles();
            }
        }
    }
    /// <summary>
    /// Along with the base renderer change, showing restarts the light particles and hiding stops
    /// them.
    /// </summary>
    protected override void HideRenderer(bool isShow = false) {
        base.HideRenderer(isShow);
        HideEffectBase(_ligth_left, isShow);
        HideEffectBase(_ligth_right, isShow);
    }
    #endregion
    protected override void OnUpdate() {
        // Only visible cars test their distance, and isFlicker limits the action to the first time
        // the car's z falls below the player z plus carLightFlickerDistance.
        if (isShowRanderer) {
            float minZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
            if (!isFlicker) {
                if (_thisTransform.position.z < (minZ + Constant.carLightFlickerDistance)) {
                    Flicker();
                }
            }
        }
    }


    private void Flicker() {
        if (isFlicker) {
            return;
        }
        isFlicker = true;
        coroutine = SingletonManagerBase<TerrainManagerV3>.GetInstance().StartCoroutine(FlickerEffect());
        if (data.type == BITypeV2.Dynamic) {
            // Each flicker picks one of two horn sounds with even odds, then a pass sound chosen
            // by whether the light id is the bus or truck light.
            var randomValue = Random.Range(0, 1f);
            if (randomValue < 0.5f) {
                AudioManager.PlaySound(SoundId.car_hoot1);
            } else {
                AudioManager.PlaySound(SoundId.car_hoot2);
            }
            var id = this.GetLigthEffectId();
            if (id == EffectId.light_bus1 || id == EffectId.light_truck1) {
                AudioManager.PlaySound(SoundId.car_passing2);
            } else {
                AudioManager.PlaySound(SoundId.car_passing1);
            }
        }
    }
    /// <summary>
    /// Repeats carLightFlickerCount times: both lights go off for carLigthFlickerOffDelayTime, then
    /// on for carLigthFlickerOnDelayTime, so the lights end switched on. Cars without a light id do
    /// nothing.
    /// </summary>
    private IEnumerator FlickerEffect() {
        if (data.type == BITypeV2.Dynamic && infPo.objectType == 1) {
            EffectId id = GetLigthEffectId();
            if (id != EffectId.none) {
                for (int i = 0; i < Constant.carLightFlickerCount; i++) {
                    _ligth_left.gameObject.SetActive(false);
                    _ligth_right.gameObject.SetActive(false);
                    yield return new WaitForSeconds(Constant.carLigthFlickerOffDelayTime);

                    _ligth_left.gameObject.SetActive(true);
                    _ligth_right.gameObject.SetActive(true);
                    yield return new WaitForSeconds(Constant.carLigthFlickerOnDelayTime);
                }

            }
        }

    }

}
