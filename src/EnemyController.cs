/*
 * Drives one chasing NPC through an integer state machine polled in Update. The start-show state
 * pins it to the current home's spawn point. The AI state steers it along the child waypoints of a
 * terrain AI root, choosing a lane from each waypoint's x and playing that waypoint's animation
 * once. Whenever ReLoder clears isLoadPath, FixedUpdate runs LoadAI to rebind the root and
 * waypoint index. While the terrain manager's DiffOTF queue is non-empty, the enemy parks behind
 * its front object in an idle pose until the player draws near. A non-null EnemyHitEvent moves it
 * through the in-hit and check-hit states toward GameManager.SetInHitEnemy.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;

public class EnemyController : DynamicScriptBase
{
	private const string ACTION_NAME_FREE = "npc_free";
	private const string ACTION_NAME_RUN = "npc_run";
	private const string ACTION_NAME_JUMP = "npc_jump";
	private const string ACTION_NAME_DOWN = "npc_down";
	private const string ACTION_NAME_HOME_HAPPY = "npc_home_happy";
	private const string ACTION_NAME_APPEAR = "npc_appear";
	private const string ACTION_NAME_ALARM = "npc_alarm";
	private const string TRIGGER_TO_ALARM = "to_alarm";
	
	/// <summary>
	/// False means the path must be rebound: FixedUpdate then calls LoadAI and sets it back to
	/// true. ReLoder and UpdateAI's no-path branch clear it.
	/// </summary>
	bool isLoadPath = false;
    TerrainAIRoot aiRoot = null;

    /// <summary>
    /// About 16.67; UpdateAI multiplies it by 0.2, giving about 3.33 per unit of x offset before
    /// the move speed coefficient.
    /// </summary>
    public float speedMove = 200.0f / 12;
    public float speedYMove = 8.0f;
    /// <summary>
    /// Forward step multiplier: normalMoveFront in the AI state, inHitMoveFront (backwards) once in
    /// hit range, and 0 once z reaches 5 or less.
    /// </summary>
    public float speedMoveFront = 0;
    public const float normalMoveFront = 1.35f;
    public const float inHitMoveFront = -1.5f;
    public const float moveLeftRight = 4;
    const float moveTime = 0.24f;
    const float moveYTime = 0.5f;
    
    /// <summary>
    /// Holds -1, 0 or 1 from GetTargetLaneNew, stored as a float so it can scale the target x
    /// directly.
    /// </summary>
    float numberLaneNew = 0;
    /// <summary>
    /// Index into aiRoot's children of the next waypoint ahead; -1 makes UpdateAI just move
    /// straight forward.
    /// </summary>
    int aiPathIndex = 0;
    public const int STATE_START_SHOW = 0;
    public const int STATE_AI = 1;
    public const int STATE_DELAY_OTF = 2;
    public const int STATE_IN_HIT = 3;
    public const int STATE_CHECK_HIT = 4;
    public const int STATE_HIT = 5;
    /// <summary>
    /// STATE_HIT has no per-frame work: SetInHitEnemyMoveCenter enters it and SetOutHitEnemy leaves
    /// it.
    /// </summary>
    public int _state = STATE_START_SHOW;

    TerrainManagerV3 _terrainManager = null;
    private Vector3 _curPos = Vector3.zero;
    private Animator _animator = null;
    private bool isChangeAction = false;
    private bool triggerToAlarm = false;

    #region DllBase

    protected override void AwakeBase()
    {
        _terrainManager = SingletonManagerBase<TerrainManagerV3>.GetInstance();
    }

    protected override void BindingCompent(DllManager dllManager)
    {
        dllManager.BindingCompent(_thisTransform, 0, out _animator);
    }

    private void Update()
    {
        // One snapshot per frame, taken before UpdateAI translates, so every check in this frame
        // sees the pre-move position.
        _curPos = _thisTransform.position;
        switch (_state)
        {
            case STATE_START_SHOW:
                UpdateStartShow();
                break;

            case STATE_AI:
                speedMoveFront = normalMoveFront;
                // IsUpdateOTF also teleports the enemy behind the queue's front object whenever
                // the queue is non-empty, so this call has a side effect even in the AI state.
                bool isDelayOTF = IsUpdateOTF();
                if (isDelayOTF == false && isOutMap() == false)
                {
                    UpdateAI();
                }

                if (isDelayOTF)
                {
                    ChangeState(STATE_DELAY_OTF);
                }
                else if (CheckInHitEvent())
                {
                    ChangeState(STATE_IN_HIT);
                }


                break;
            case STATE_DELAY_OTF:
                // Re-pins the enemy to the front queued object every frame; the returned flag is
                // not needed here.
                IsUpdateOTF();
                UpdateOTF();

                // Leaves the wait once the enemy is less than 40 units ahead of the player.
                // Dequeue consumes the object it was parked at, and ReLoder makes the next
                // FixedUpdate rebind the path from the new position.
                if (isLimitAI())
                {
                    int cout = _terrainManager.DiffOTF.Count;
                    if (cout != 0)
                    {
                        _terrainManager.DiffOTF.Dequeue();
                    }
                    ChangeState(STATE_AI);
                    ReLoder();
                }
                else if (CheckInHitEvent())
                {
                    ChangeState(STATE_IN_HIT);
                }

                break;

            case STATE_IN_HIT:
                UpdateInHit();
                break;

            case STATE_CHECK_HIT:
                UpdateCheckHit();
                break;

            case STATE_HIT:
                break;
        }
    }

    private void FixedUpdate()
    {
        if (isLoadPath == false)
        {
            LoadAI();
            isLoadPath = true;
        }
    }
    #endregion

    /// <summary>
    /// Assigns the state, then runs side effects: idle pose with the alarm reset for delay, a run
    /// animation restarted from its start for in-hit, and a spawned effect following this transform
    /// for AI. The other states only assign.
    /// </summary>
    public void ChangeState(int state)
    {
        _state = state;
        
        if (_state == STATE_DELAY_OTF)
        {
            StartDelayOTF();
        }
        else if (state == STATE_IN_HIT)
        {
            SetAniActionName(ACTION_NAME_RUN, true);
        }
        else if (state == STATE_AI)
        {
            //播放特效
            EffectBase eb = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.hero_yc);
            eb.Target = _thisTransform;
            eb.ReStart(true);
        }
    }

    private bool CheckInHitEvent()
    {
        return _terrainManager.EnemyHitEvent != null;
    }

    private void UpdateInHit()
    {
        // Example: with terrainLength 10 and the hit event at z 100, the switch happens once the
        // enemy's z exceeds 70.
        if (_curPos.z > _terrainManager.EnemyHitEvent.transform.position.z - Global.GetConstants().terrainLength * 3)
        {
            speedMoveFront = inHitMoveFront;
            ChangeState(STATE_CHECK_HIT);
        }
    }

    private void UpdateCheckHit()
    {
        // UpdateAI keeps steering lanes while the negative forward speed carries the enemy back
        // toward z 5.
        UpdateAI();

        if (_curPos.z <= 5)
        {
            speedMoveFront = 0;
            GameManager.SetInHitEnemy();
        }
    }

    //Hit中，所有敌人都要移动中线
    public void SetInHitEnemyMoveCenter()
    {
        // Written directly instead of through ChangeState, so no animation or effect plays. The
        // tween moves x to 0 over moveTime and keeps the y and z read at call time.
        _state = STATE_HIT;
        
        Vector3 CenterLanePos = new Vector3(0, this.transform.position.y, this.transform.position.z);
        DOTween.To(() => transform.position, r => transform.position = r, CenterLanePos, moveTime).SetEase(Ease.InQuad);

    }

    //先调用 SetInHitEnemyMoveCenter
    public void SetOutHitEnemy()
    {
        // ChangeState spawns the AI effect, and ReLoder forces the path to be rebound from
        // wherever the enemy now is.
        ChangeState(STATE_AI);
        ReLoder();
    }

    public void StartAI()
    {
        // Clears the path first; the effect and the reload happen the same way as in
        // SetOutHitEnemy.
        ReLoder();
        ChangeState(STATE_AI);
    }

    private void LoadAI()
    {
        aiRoot = _terrainManager.GetTerrainAIRoot(_thisTransform.position);
        // Binds the root covering the current position, then the first child ahead of it in z.
        aiPathIndex = GetCurPathIndex(_thisTransform.position);
    }

    private void AIAction(TerrainObject obj)
    {
        BIAIActionType actionType = obj.Data.aiActionType;
        // isChangeAction latches, so each waypoint's animation starts at most once. UpdateAI
        // clears the latch when the enemy passes that waypoint.
        if (actionType == BIAIActionType.None || isChangeAction)
        {
            return;
        }
        isChangeAction = true;
        switch (actionType)
        {
            case BIAIActionType.Free:
                SetAniActionName(ACTION_NAME_FREE);
                break;

            case BIAIActionType.Jump:
                SetAniActionName(ACTION_NAME_JUMP);
                break;

            case BIAIActionType.Down:
                SetAniActionName(ACTION_NAME_DOWN);
                break;

            case BIAIActionType.Run:
                SetAniActionName(ACTION_NAME_RUN);
                break;
        }
    }

    private void ReLoder()
    {
        isLoadPath = false;
        // -1 routes UpdateAI to its straight-ahead branch until LoadAI sets a new index.
        aiPathIndex = -1;
    }

    private int GetCurPathIndex(Vector3 pos)
    {
        if (aiRoot == null)
        {
            return -1;
        }
        List<TerrainObject> childs = aiRoot.GetChild();
        if (childs == null)
        {
            return -1;
        }
        
        // Returns the first child, in list order, whose z lies ahead of pos. Example: children at
        // z 10, 30, 50 and pos.z 25 give 1; pos.z 60 gives -1.
        for (int i = 0; i < childs.Count; ++i)
		{
			TerrainObject obj = childs[i];
            if (pos.z < obj.transform.position.z)
            {
                return i;
            }
        }

        return -1;
    }

    private int GetTargetLaneNew(TerrainObject obj)
    {
        Vector3 pos = obj.transform.position;
        // Example: x 3.5 gives 1, and x exactly -2 or 2 gives 0, because the bounds are strict.
        if (pos.x < -2)
        {
            return -1;
        }
        else if (pos.x > 2)
        {
            return 1;
        }
        return 0;
    }

    private void UpdateAI()
    {
        // With no path, the enemy only advances in z; clearing isLoadPath makes the next
        // FixedUpdate try LoadAI again.
        if (aiRoot == null || isLoadPath == false || aiPathIndex == -1)
        {
            //行程已完成
            Vector3 frontPos = new Vector3(0, 0, 1f * speedMoveFront * TerrainManagerV3.GameSpeedTimeNow);
            _thisTransform.Translate(frontPos, Space.World);
            isLoadPath = false;
            return;
        }
        
        List<TerrainObject> childs = aiRoot.GetChild();
        // The child list can be shorter than the stored index, so the path is reset instead of
        // indexing past it.
        if (childs.Count <= aiPathIndex)
        {
            ReLoder();
            return;
        }

        TerrainObject obj = childs[aiPathIndex];
        AIAction(obj);
        numberLaneNew = GetTargetLaneNew(obj);
        // The target x is lane * 8, and _curPos is taken off twice (here and on the next line), so the
        // enemy settles at half of it: the lane centres -4, 0 and 4, as the runner's MoveTo does.
        Vector3 targetLaneNewPos = new Vector3(numberLaneNew * 2 * moveLeftRight, _curPos.y, Global.GetConstants().rangeRunObj * 2) - _curPos;

        Vector3 newPos = targetLaneNewPos - _curPos;
        // Only the y of this unit direction toward the waypoint is used, to climb or drop toward
        // its height.
        Vector3 move = obj.transform.position - _curPos;
        move.Normalize();

        // Example: heading for lane 1 from x 0, the offset 8 becomes about 26.7 times the speed
        // coefficient. z comes from speedMoveFront alone, not from the waypoint.
        newPos.x = newPos.x * (speedMove * 0.2f) * TerrainManagerV3.GetMoveSpeedCoefficient();
        newPos.y = 0;
        newPos.y = move.y * (speedYMove * 0.2f) * TerrainManagerV3.GameSpeedTimeNow;
        newPos.z = 1f * speedMoveFront * TerrainManagerV3.GameSpeedTimeNow;
        _thisTransform.Translate(newPos, Space.World);
        //前进
        if (_curPos.z > obj.transform.position.z)
        {
            aiPathIndex++;
            if (aiPathIndex >= childs.Count)
            {
                ReLoder();
            }
            isChangeAction = false;
        }
    }

    public void StartShow()
    {
        ChangeState(STATE_START_SHOW);
        SetAniActionName(ACTION_NAME_APPEAR, true);
    }

    private void UpdateStartShow()
    {
        // Copies position and scale every frame, so the enemy rides the spawn point until StartAI
        // changes the state.
        Transform point = SingletonManagerBase<HomeManager>.GetInstance().CurHomeCtrl.CarFallRolePoint;
        _thisTransform.position = point.position;
        _thisTransform.localScale = point.localScale;
    }

    private bool isOutMap()
    {
        float bgz = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        // More than 192 units ahead of the player, the AI step is skipped and the enemy stops
        // moving.
        if (_curPos.z > bgz + 192f)
        {
            return true;
        }
        return false;
    }

    //未循环而直接创建的AI，直接更新
    private bool isLimitAI()
    {
        float bgz = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        if (_curPos.z < bgz + 40f)
        {
            return true;
        }
        return false;
    }

    //切换成 AI的上限
    private bool isLimitChangeToAI()
    {
        float bgz = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        // The alarm threshold is 70, wider than the 40 release in isLimitAI. Example: with the
        // enemy parked at z 100, the alarm fires once the player passes z 30 and release follows
        // past z 60.
        if (_curPos.z < bgz + 70f)
        {
            return true;
        }
        return false;
    }

    private void StartDelayOTF()
    {
        // Reset here so the alarm trigger fires once per wait.
        triggerToAlarm = false;
        SetAniActionName(ACTION_NAME_FREE, true);
    }

    private bool IsUpdateOTF()
    {
        int cout = _terrainManager.DiffOTF.Count;
        if (cout == 0)
        {
            return false;
        }
        TerrainObject obj = _terrainManager.DiffOTF.Peek();
        // Parks the enemy 5 units behind the queued object in z, at its x and y.
        _thisTransform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z - 5f);
        return true;
    }

    private bool UpdateOTF()
    {
        // One-shot: triggerToAlarm blocks repeats until StartDelayOTF clears it.
        if (isLimitChangeToAI() && triggerToAlarm == false)
        {
            triggerToAlarm = true;
            SetTrigger(TRIGGER_TO_ALARM);
            return true;
        }
        return false;
    }

    #region Animation

    public void SetAniBoolParam(string name, bool value)
    {
        _animator.SetBool(name, value);
    }

    public void SetAniActionName(string name, bool isRePlay = false)
    {
        // float.NegativeInfinity is Animator.Play's default, while 0 restarts the state from its
        // beginning.
        _animator.Play(name, -1, isRePlay ? 0f : float.NegativeInfinity);
    }

    public void SetTrigger(string name)
    {
        _animator.SetTrigger(name);
    }

    #endregion
}
