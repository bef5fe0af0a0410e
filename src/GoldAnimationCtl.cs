/*
 * Drives one collectible coin on each physics step while it is shown. It keeps the coin's single
 * or double look in line with GameManager.IsDoubleGold, pulls the coin toward the player under the
 * magnet, and otherwise slides it back to its resting local position. CallStart clears every flag
 * and calls ReadyShow, which places the coin, sets its spin and picks its starting look.
 * CallRelease stops coroutines and hides the coin. Look changes go through SetGoldSate, where each
 * transition state runs a 0.6 s coroutine that blocks other changes until it settles on two or
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class GoldAnimationCtl : DynamicScriptBase {
    public Animation goldAni;
    public BXRotateAni rotateAni;
    public MeshRenderer meshRandererLeft;
    public MeshRenderer meshRandererRight;

    private enum GoldState {
        none = -1,
        one = 0,
        one_to_two = 1,
        two = 2,
        two_to_one = 3,
    }

    private const string ACTION_TWO = "Gold_Two_Animation";
    private const string ACTION_ONE_TO_TWO = "Gold_One_TO_Two_Animation";
    private const string ACTION_ONE = "Gold_One_Animation";
    private const string ACTION_TWO_TO_ONE = "Gold_Two_TO_One_Animation";

    /// <summary>
    /// These emission colors are written to the left renderer's shared material for the single and
    /// double look; the double value is the brighter one.
    /// </summary>
    private static Color noramlGoldColor = new Color(0.1591176f, 0.1591176f, 0.1591176f);
    private static Color doubleGoldColor = new Color(0.2291176f, 0.2291176f, 0.2291176f);

    private GoldState goldState = GoldState.none;

    /// <summary>
    /// For the magnet pull, the Lerp factor on each step is (magnetAcceleratedCount + 4) *
    /// fixedDeltaTime, and the count grows by 0.7 each step, so the pull speeds up the longer the
    /// coin is caught.
    /// </summary>
    private const float magnetFlyPlayerTime = 4;
    private float magnetAcceleratedCount = 0;
    private const float magnetAccelerated = 0.7f;

    protected override void AwakeBase() {
        base.AwakeBase();
    }

    /// <summary>
    /// With time 0 the color is set at once; otherwise DOTween fades the emission color over time
    /// seconds. Changing sharedMaterial affects every renderer that uses that material asset, not
    /// only this coin.
    /// </summary>
    void MeshRandererDoColor(bool toDouble, float time) {
        Color color = toDouble ? doubleGoldColor : noramlGoldColor;
        if (time == 0) {
            meshRandererLeft.sharedMaterial.SetColor("_EmissionColor", color);
        } else {
            meshRandererLeft.sharedMaterial.DOColor(color, "_EmissionColor", time);
        }
    }

    #region 磁铁
    private bool isMagnet;
    /// <summary>
    /// isChangeAni is true while a transition coroutine runs, and SetGoldSate ignores every request
    /// until it is cleared.
    /// </summary>
    private bool isChangeAni;
    private bool _isCreateMoveTarget;
    public void SetItemCount(int count) {
        rootItem.CurNumber = count;
    }

    void SetGoldSate(GoldState state) {
        // A repeated request for the current state does nothing, and so does any request during a
        // transition. Callers that must force a state reset goldState to none first, as ReadyShow
        // does.
        if (state == goldState || isChangeAni)
            return;

        goldState = state;
        if (state == GoldState.one) {
            // The clip plays only when the Animation's object is active, but the item count is set
            // in either case.
            if (goldAni.gameObject.activeSelf)
                goldAni.Play(ACTION_ONE);
            SetItemCount(1);
        }
        else if (state == GoldState.two) {
            if (goldAni.gameObject.activeSelf)
                goldAni.Play(ACTION_TWO);
            SetItemCount(2);
        }
        else if (state == GoldState.one_to_two) {
            isChangeAni = true;
            StartCoroutine(GoldChangeOneToTwo());
        }
        else if (state == GoldState.two_to_one) {
            isChangeAni = true;
            StartCoroutine(GoldChangeTwoToOne());
        }
    }
    /// <summary>
    /// Fades to the double color and crossfades into the transition clip over 0.1 s, then settles
    /// on two after 0.6 s.
    /// </summary>
    IEnumerator GoldChangeOneToTwo() {
        MeshRandererDoColor(true, 0.6f);
        goldAni.CrossFade(ACTION_ONE_TO_TWO, 0.1f);
        yield return new WaitForSeconds(0.6f);
        // The flag must be cleared before SetGoldSate is called; otherwise that call would be
        // ignored and the coin would stay stuck in the transition state.
        isChangeAni = false;
        SetGoldSate(GoldState.two);
    }
    IEnumerator GoldChangeTwoToOne() {
        MeshRandererDoColor(false, 0.6f);
        goldAni.CrossFade(ACTION_TWO_TO_ONE, 0.1f);

        yield return new WaitForSeconds(0.6f);
        isChangeAni = false;
        SetGoldSate(GoldState.one);
    }

    /// <summary>
    /// groupId sets the spin start angle, and isCreateMove decides whether the coin flies in from
    /// beside the reference position. All flags are cleared before ReadyShow so that nothing from
    /// an earlier use carries over.
    /// </summary>
    public void CallStart(int groupId,bool isCreateMove) {
        goldState = GoldState.none;
        isMagnet = false;
        twoEffect = null;
        isChangeAni = false;
        isMagnetAction = false;
        magnetAcceleratedCount = 0;
        ReadyShow(groupId, isCreateMove);
    }

    public void CallRelease() {
        // Stopping coroutines ends any pending transition. isChangeAni is then cleared by hand
        // because the coroutine that would clear it no longer runs.
        StopAllCoroutines();
        Hide();
        isMagnet = false;
        twoEffect = null;
        isChangeAni = false;
    }

    private bool isShow;
    private Transform twoEffect;

    #endregion

    public TerrainObject rootItem;

    /// <summary>
    /// Called with no argument, this hides the coin, and FixedUpdate then does nothing for it.
    /// </summary>
    public void Hide(bool isShow = false) {
        this.isShow = isShow;
    }
    private void FixedUpdate() {
        // The cached world and local positions are refreshed on every step for the magnet distance
        // test and for MoveTarget.
        if (!GameManager.IsRun()) return;
        _postion = _thisTransform.position;
        _localPosition = _thisTransform.localPosition;

        if (isShow) {
            UpdateGoldState();

            //判断磁铁状态
            isMagnet = GameManager.IsMagnet();
            // isMagnetAction latches once the coin is within magnetDistance, so the coin keeps
            // flying to the player after the magnet ends.
            if (isMagnetAction || isMagnet) {
                float distance = Vector3.Distance(SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerBoneRoot().position, _postion);
                if (distance < Global.GetConstants().magnetDistance) {
                    Vector3 targetPos = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerBoneRoot().position;
                    // Vector3.Lerp clamps its factor to 1. With a fixed step of 0.02 s the factor
                    // starts at 0.08 and grows by 0.014 a step, so it reaches 1 after about 66
                    // steps, when the coin lands on the player bone root.
                    _thisTransform.position = Vector3.Lerp(_thisTransform.position, targetPos, (magnetAcceleratedCount + magnetFlyPlayerTime) * Time.fixedDeltaTime);
                    magnetAcceleratedCount += magnetAccelerated;
                    isMagnetAction = true;
                    NotificationCenter.DefaultCenter().PostNotification("g_p_m_c_e");
                } else {
                    MoveTarget();
                }
            } else {
                MoveTarget();
            }
        }
    }
    private void MoveTarget() {
        // Only coins started with isCreateMove slide. Each step moves the coin by the remaining
        // offset to localPostion times 1.2 and the game speed, so the move slows as the coin nears
        // its spot and never snaps.
        if (!_isCreateMoveTarget) return;
        Vector3 offsetV3 = localPostion - _localPosition;
        // Nothing moves while the game is paused with timeScale 0.
        if (Time.timeScale != 0)
            _thisTransform.Translate(offsetV3 * moveSpeed * TerrainManagerV3.GameSpeedTimeNow);
    }

    /// <summary>
    /// A transition starts only from a settled look; a change of the double gold flag during
    /// one_to_two or two_to_one is picked up after the coin settles.
    /// </summary>
    public void UpdateGoldState() {
        if (isShow) {
            bool doubleGold = GameManager.IsDoubleGold();
            if (doubleGold) {
                if (goldState == GoldState.one) {
                    SetGoldSate(GoldState.one_to_two);
                }
            } else {
                if (goldState == GoldState.two) {
                    SetGoldSate(GoldState.two_to_one);
                }
            }
        }
    }


    #region initAngle
    private bool isMagnetAction;
    private Vector3 velocity = Vector3.zero;
    private float moveTargetTime = 0.1f;

    public Vector3 localPostion;
    private float postionOffsetY = 4.0f;
    private float initAngleY = -70f;
    private float angleLimit = 30f;
    private float angleSpeed = 50f;
    private float moveSpeed = 1.2f;

    private Vector3 _postion;
    private Vector3 _localPosition;
    /// <summary>
    /// The spin starts at -70 + groupIndex * 30 degrees: group 0 starts at -70 and group 2 at -10.
    /// </summary>
    public void ReadyShow(int groupIndex, bool isCreateMove) {
        _isCreateMoveTarget = isCreateMove;
        var atx = initAngleY + groupIndex * angleLimit;
        rotateAni.transform.localRotation = Quaternion.Euler(new Vector3(0, atx, 0));
        rotateAni._angle_y = angleSpeed;
        rotateAni.startAngle = atx;

        // goldState is reset so that the SetGoldSate call in SetDefDouble is not skipped as a
        // repeat.
        goldState = GoldState.none;
        Hide(true);
        SetDefDouble();
        _thisTransform.localPosition = new Vector3(localPostion.x, localPostion.y, localPostion.z);

        _postion = _thisTransform.position;
        

        // The coin is moved off its resting spot to an offset built from the x and y gaps to
        // GameManager.GetEnemyPos, with 1 taken from x, 2 added to y and local z at -2. MoveTarget
        // then brings it back.
        if (_isCreateMoveTarget) {
            _localPosition = _thisTransform.localPosition;

            Vector3 playerPostion = GameManager.GetEnemyPos();
            var offsetY = playerPostion.y - _postion.y;
            var offsetZ = playerPostion.x - _postion.x;
            _thisTransform.localPosition = new Vector3(offsetZ - 1, offsetY + 2, -2);
        }
    }
    /// <summary>
    /// Sets the starting look at once, with no transition clip and no color fade.
    /// </summary>
    private void SetDefDouble() {
        if (GameManager.IsDoubleGold()) {
            MeshRandererDoColor(true, 0);
            SetGoldSate(GoldState.two);
        } else {
            MeshRandererDoColor(false, 0);
            SetGoldSate(GoldState.one);
        }
    }

    #endregion

}
