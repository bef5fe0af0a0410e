/*
 * Runs a pooled coin on each frame. It keeps the single or double look in line with
 * GameManager.IsDoubleGold, flies the coin to the player under the magnet or else slides it to its
 * rest point, and releases it once it is well behind the player. InitReady is called after
 * spawning; it resets state, places and spins the coin, and picks its look. Transitions use a 0.6
 * s countdown checked in OnUpdate. Release goes through the owning SpawnGroupData when there is
 * one.
 */
using DG.Tweening;
using UnityEngine;

public class TerrainGoldObject : TerrainObject {

    //收集物品动画
    public BXRotateAni rotateAni;
    public Vector3 initlocalPostion;
    public Animation goldAni;
    public MeshRenderer meshRanderer;
    public SpawnGroupData currencyUtils;
    /// <summary>
    /// 金币的样式状态
    /// </summary>
    private const string ACTION_TWO = "Gold_Two_Animation";
    private const string ACTION_ONE_TO_TWO = "Gold_One_TO_Two_Animation";
    private const string ACTION_ONE = "Gold_One_Animation";
    private const string ACTION_TWO_TO_ONE = "Gold_Two_TO_One_Animation";
    private enum GoldState {
        none = -1,
        one = 0,
        one_to_two = 1,
        two = 2,
        two_to_one = 3,
    }
    private GoldState goldState;
    private float _changeTime;


    #region CRUD
    /// <summary>
    /// A coin spawned through a SpawnGroupData releases through it, which also resets that slot's
    /// state. The link is then cleared, so a second call releases the coin directly.
    /// </summary>
    public void UtilsRelease() {
        if (currencyUtils != null) {
            currencyUtils.Release();
            currencyUtils = null;
        } else {
            CallThisReleaseDelegate();
        }
    }
    public override void CallThisDieDelegate() {
        UtilsRelease();
    }
    public override void CallThisHideDelegate() {
        UtilsRelease();
    }
    protected override void OnAwakeThis() {
        // Registers this coin's shared material with GameManager.
        SingletonManagerBase<GameManager>.GetInstance().SetGoldMaterial(meshRanderer.sharedMaterial);
    }
    private Vector3 _postion;
    private Vector3 _localPosition;
    bool isBeMagnet = false;
    const float magnetFlyPlayerTime = 4;
    float magnetAcceleratedCount = 0;
    const float magnetAccelerated = 0.7f;
    protected override void OnUpdate() {
        _postion = _thisTransform.position;
        _localPosition = _thisTransform.localPosition;
        UpdateGoldState();
        UpdateGoldMove();

        float minZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        // For example, with the player at z 100, a coin at z 69 is released.
        if (_postion.z < minZ - 30) {
            UtilsRelease();
        }

        // The countdown set in SetGoldSate runs here, and once it drops below zero the coin
        // settles on two or one.
        if (goldState == GoldState.one_to_two) {
            _changeTime -= Time.deltaTime;
            if (_changeTime < 0) {
                SetGoldSate(GoldState.two);
            }
        } else if (goldState == GoldState.two_to_one) {
            _changeTime -= Time.deltaTime;
            if (_changeTime < 0) {
                SetGoldSate(GoldState.one);
            }
        }
    }
    #endregion
    #region 状态
    private bool _isCreateMoveTarget;
    public void InitReady(int groupIndex, bool isMoveTarget) {
        isMoveEnd = false;
        goldState = GoldState.none;
        isBeMagnet = false;

        // The spin starts at -70 + groupIndex * 30 degrees, for example -40 for group 1.
        var atx = initAngleY + groupIndex * angleLimit;
        rotateAni.transform.localRotation = Quaternion.Euler(new Vector3(0, atx, 0));
        rotateAni._angle_y = angleSpeed;
        rotateAni.startAngle = atx;

        _thisTransform.localPosition = new Vector3(initlocalPostion.x, initlocalPostion.y, initlocalPostion.z);

        _postion = _thisTransform.position;
        // goldState was set to none above, so this call is never skipped as a repeat.
        SetDefDouble();
        magnetAcceleratedCount = 0;

        _isCreateMoveTarget = isMoveTarget;
        // The coin starts offset by the x and y gaps to GameManager.GetEnemyPos, with 1 taken from
        // x and 2 added to y, at its rest z. MoveTarget then brings it back.
        if (_isCreateMoveTarget) {
            Vector3 playerPostion = GameManager.GetEnemyPos();
            var offsetY = playerPostion.y - _postion.y;
            var offsetZ = playerPostion.x - _postion.x;
            _thisTransform.localPosition = new Vector3(offsetZ - 1, offsetY + 2, initlocalPostion.z);
        }
    }

    private void SetDefDouble() {
        if (GameManager.IsDoubleGold()) {
            SetGoldSate(GoldState.two);
        } else {
            SetGoldSate(GoldState.one);
        }
    }

    bool isMoveEnd = false;
    private void SetGoldSate(GoldState state) {
        // Any new state is taken at once. A transition state only starts the crossfade and sets
        // the 0.6 s countdown that OnUpdate runs down.
        if (state == goldState)
            return;

        goldState = state;
        if (state == GoldState.one) {
            goldAni.Play(ACTION_ONE);
            SetItemCount(1);
        } else if (state == GoldState.two) {
            goldAni.Play(ACTION_TWO);
            SetItemCount(2);
        } else if (state == GoldState.one_to_two) {
            goldAni.CrossFade(ACTION_ONE_TO_TWO, 0.1f);
            _changeTime = 0.6f;
        } else if (state == GoldState.two_to_one) {
            goldAni.CrossFade(ACTION_TWO_TO_ONE, 0.1f);
            _changeTime = 0.6f;
        }
    }

    public void SetItemCount(int count) {
        base.CurNumber = count;
    }

    /// <summary>
    /// A transition starts only from a settled look, so a flag change during a transition is acted
    /// on after the coin settles.
    /// </summary>
    public void UpdateGoldState() {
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
    #endregion
    #region 磁铁和移动
    public void UpdateGoldMove() {
        // isBeMagnet latches once the coin is within magnetDistance, so it keeps flying after the
        // magnet ends. The distance uses the position cached at the start of OnUpdate.
        if (GameManager.IsMagnet() || isBeMagnet) {
            float distance = Vector3.Distance(SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerBoneRoot().position, _postion);
            if (distance < Global.GetConstants().magnetDistance) {
                Vector3 targetPos = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerBoneRoot().position;
                // The factor grows by about 0.7 * deltaTime each frame and is clamped to 1 by
                // Lerp; at 60 frames per second it starts near 0.067.
                _thisTransform.position = Vector3.Lerp(_thisTransform.position, targetPos, (magnetAcceleratedCount + magnetFlyPlayerTime) * Time.deltaTime);
                magnetAcceleratedCount += magnetAccelerated;
                isBeMagnet = true;
                NotificationCenter.DefaultCenter().PostNotification("g_p_m_c_e");
            } else {
                MoveTarget();
            }
        } else {
            MoveTarget();
        }
    }

    //移动相关
    private float initAngleY = -70f;
    private float angleLimit = 30f;
    private float angleSpeed = 50f;
    private float moveSpeed = 14.2f;
    /// <summary>
    /// Moves at a constant 14.2 units per second toward initlocalPostion and snaps there once
    /// within 0.5. A 7.1 unit gap takes about 0.46 s, and nothing moves while the game is paused.
    /// </summary>
    private void MoveTarget() {
        if (!_isCreateMoveTarget|| isMoveEnd) return;
        if (Time.timeScale != 0) {
            var valueV3 = initlocalPostion- _thisTransform.localPosition ;
            this.transform.localPosition += valueV3.normalized * moveSpeed * Time.deltaTime;
            if (Vector3.Distance(initlocalPostion, this.transform.localPosition) < 0.5f) {
                isMoveEnd = true;
                this.transform.localPosition = initlocalPostion;
            }
        }
    }
    #endregion
}
