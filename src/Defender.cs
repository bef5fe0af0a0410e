/*
 * Drives one obstacle that reacts as the player comes near, with its behaviour chosen by its data
 * id. OnStart loads a list of trigger distances, one per difficulty, from constants record 1. Each
 * Update then checks whether the object's z has fallen below the player's z plus the distance for
 * the current difficulty, and if so runs Bump, Shove or the empty Flutter. actGuard makes the
 * trigger and effect fire once, and posGuard makes the lane target get picked once. Both guards
 * are reset on enable and on release, and spawned effects are returned to the effect pool on
 * release or hide.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Defender : TerrainObject
{
    #region 改变跑道

    // 将buffer index从数据表里提出来
    [Header("改变跑道")]

    protected const int SHOVER = 104501;
    /// <summary>
    /// Ids compared against Data.dataOriginId, in both OnStart and Update, to pick the behaviour.
    /// </summary>
    protected const int BUMPER = 104502;
    protected const int FLUTTER = 104503;

    /// <summary>
    /// Animator trigger names used by Shove and BumpChangeLane.
    /// </summary>
    protected const string LEFT_ON = "LeftOn";
    protected const string RIGHT_ON = "RightOn";
    protected const string BUMP = "Bump";
    protected const string AFLUTTER = "Flutter";
    protected const string SHOVE = "Shove";

    #endregion

    #region 监测状态 2D地图控制
    //是否已经对玩家实行过推动行为
    protected bool actGuard = false;

    //用于由左往右斜移使用
    protected bool posGuard = false;
    #endregion

    //目标位置
    private float targetX = 0 ;

    //碰撞对象动画
    protected Animator _animator;

    //临时transform变量
    private Transform thisT;
    //角色实体
    private PlayerController player;
    //限制距离
    private List<float> actionDistance;

    //球体特效导入
    private EffectBase bumpEffect;
    //球体特效导入
    private EffectBase shoveEffect;

    #region cycle time 生命周期
    protected override void OnAwakeThis()
    {
        base.OnAwakeThis();
        thisT = _thisTransform;

        // Taken from children, and dereferenced by Update every frame.
        _animator = base.GetComponentInChildren<Animator>();
    }

    protected override void OnStart()
    {
        base.OnStart();

        //角色实体
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();

        ConstantsInfoPO infoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConstantsInfoPO>(1);
        //确定动画限制距离
        if (Data.dataOriginId == FLUTTER)
        {
            // Per-difficulty list of trigger distances, indexed in Update.
            actionDistance = infoPO.flutterDistance;
        }
        else if (Data.dataOriginId == BUMPER)
        {
            actionDistance = infoPO.bumpDistance;
        }
        else if (Data.dataOriginId == SHOVER)
        {
            actionDistance = infoPO.shoveDistance;
        }
    }

    void OnEnable()
    {
        // Pooled instances are re-enabled for reuse, so the guards must clear here for the action
        // to play again.
        posGuard = false;
        actGuard = false;
        targetX = 0f;
    }

    protected override void Update()
    {
        base.Update();
        // Freezes the animation while the game is not running.
        _animator.speed = GameManager.IsRun()?1:0;
        //根据难度获取触发范围大小
        var dis = actionDistance[SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty - 1];
        //获取角色坐标
        float playerPos = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        
        if (_thisTransform.position.z < playerPos + dis)
        {
            //不同代表的结果渲染不同
            if (Data.dataOriginId == FLUTTER)
            {
                Flutter();
            }
            else if (Data.dataOriginId == BUMPER)
            {
                Bump();
            }
            else if (Data.dataOriginId == SHOVER)
            {
                Shove();

            }
        }
    }

#endregion

#region 效果展示方法

    protected void Bump()
    {
        BumpChangeLane();
    }

    protected void Flutter()
    {
        
    }

    protected void Shove()
    {

        // Shove plays its trigger and effect once per lifetime.
        if(actGuard)
                return;

        _animator.SetTrigger(SHOVE);

        // The effect is spawned once and parented at the local origin so it follows the obstacle.
        if(shoveEffect == null){
            shoveEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.chanqiu_effect);
            shoveEffect.transform.parent = _thisTransform;
            shoveEffect.transform.localPosition = Vector3.zero;
            shoveEffect.transform.localRotation = Quaternion.identity;
        }
        
        actGuard = true;
    }

#endregion

#region 回收
    //回收后重置值
    public override void CallThisReleaseDelegate()
    {
        base.CallThisReleaseDelegate();
       
        // Clears state so a pooled instance starts fresh, then returns any spawned effects.
        posGuard = false;
        actGuard = false;
        targetX = 0f;

        if(shoveEffect != null){
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(shoveEffect.transform);
            shoveEffect = null;
        }
        if(bumpEffect != null){
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(bumpEffect.transform);
            bumpEffect = null;
        }
    }
    //隐藏
    protected override void HideRenderer(bool isShow = false)
    {
        base.HideRenderer(isShow);
        if(shoveEffect != null){
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(shoveEffect.transform);
            shoveEffect = null;
        }
        if(bumpEffect != null){
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(bumpEffect.transform);
            bumpEffect = null;
        }
    }
#endregion

    private void BumpChangeLane()
    {
        if(player == null)
            player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        //玩家实体为空的话return
        if(player == null)
            return;
            //得到目标位置，动画动作，缓动平滑
        if(!posGuard)
        {
            // The target x is 4 units per lane step, so a lane value of 2 gives x = 8. It is read
            // once, so a later lane change by the player does not retarget.
            targetX = 4*player.NumberLaneNew;
            // The side decides the animation: starting at x = 0 with a target of 8 plays LeftOn.
            _animator.SetTrigger(thisT.position.x < targetX?LEFT_ON:RIGHT_ON);

            posGuard = true;
        }
        //偏移量为0.5f后，播放冲击
        if (Mathf.Abs(thisT.position.x - targetX) > 0.5f)
        {
            float x = Mathf.Lerp(thisT.position.x,targetX,Time.deltaTime*5f);
            thisT.position = new Vector3(x ,thisT.position.y ,thisT.position.z );
        }else{
            // actGuard lets the bump trigger and effect happen only once after arrival.
            if(actGuard)
                return;
            _animator.SetTrigger(BUMP);
            if(bumpEffect == null){
                bumpEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.chanqiu_effect);
                bumpEffect.transform.parent = _thisTransform;
                bumpEffect.transform.localPosition = Vector3.zero;
                bumpEffect.transform.localRotation = Quaternion.identity;
            }
            actGuard = true;
        }
    }
}
