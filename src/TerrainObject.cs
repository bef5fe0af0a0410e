/*
 * Base behaviour for pooled terrain pieces placed along the track. On awake it caches every
 * renderer, collider and particle system beneath it, plus a few named child groups, and toggles
 * them together. While the game runs, each frame lets subclasses update, moves activated dynamic
 * pieces, and disables the named groups once the piece is well behind the player. About every
 * 0.025 seconds it checks whether a dynamic piece has come within its activity distance.
 * CallThisStartDelegate resets a piece for reuse. The die methods only hide it, and
 * CallThisReleaseDelegate hands it to the terrain manager's pool and detaches it from its
 * TerrainObj root.
 */
using UnityEngine;
using Pellatia;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TerrainObject : DynamicScriptBase
{
    public static long UID_COUNT = 0;


    protected TerrainObj rootObj;
    public TerrainObject parentObject;

    /// <summary>
    /// Setting null removes this uid from the old root's child table, and setting a non-null root
    /// adds it there, so uid must be set before a root is assigned and must not already be in that
    /// root.
    /// </summary>
    public TerrainObj RootObj
    {
        get
        {
            return rootObj;
        }
        set
        {
            if (rootObj != null && value == null)
            {
                rootObj.RemoveChild(uid);
            }
            rootObj = value;
            if (rootObj != null)
            {
                rootObj.AddChild(uid, this);
            }
        }
    }

    protected TerrainElementDataPrefab data = new TerrainElementDataPrefab();
    public TerrainElementDataPrefab Data
    {
        get
        {
            return data;
        }
    }


    protected TerrainObjectPO infPo;
    public TerrainObjectPO InfPo
    {
        get
        {
            return infPo;
        }
        set
        {
            infPo = value;
        }
    }

    int curNumber = 1;
    public int CurNumber
    {
        get
        {
            return curNumber;
        }
        set
        {
            curNumber = value;
        }
    }

    protected bool isShowRanderer;
    protected bool isShowBoxCollider;




    /// <summary>
    /// Named child groups found at awake; they are deactivated once the piece is behind the player
    /// and reactivated in CallThisStartDelegate.
    /// </summary>
    protected List<GameObject> _outSceneHideChild = new List<GameObject>();

    protected override void AwakeBase()
    {
        OnAwakeThis();
        // Passing true includes inactive children, so parts that start disabled are still toggled
        // later.
        showMeshRenderers = _thisTransform.GetComponentsInChildren<MeshRenderer>(true);
        particlesSystem = _thisTransform.GetComponentsInChildren<ParticleSystem>(true);
        showSkinnedMeshRenderer = _thisTransform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        showColliders = _thisTransform.GetComponentsInChildren<Collider>(true);

        Transform offset = _thisTransform.Find("Offset");
        if (offset)
        {
            _outSceneHideChild.Add(offset.gameObject);
        }

        Transform colliders = _thisTransform.Find("Colliders");
        if (colliders)
        {
            _outSceneHideChild.Add(colliders.gameObject);
        }

        Transform taskThrough = _thisTransform.Find("TaskThrough");
        if (taskThrough)
        {
            _outSceneHideChild.Add(taskThrough.gameObject);
        }

        Transform shadow = _thisTransform.Find("TerrainObjectShadow");
        if (shadow)
        {
            _outSceneHideChild.Add(shadow.gameObject);
        }

        // Despite the names, passing true enables every cached renderer, particle object and
        // collider.
        HideRenderer(true);
        HideCollider(true);
    }

    public void SetPo(TerrainObjectPO infPo)
    {
        this.infPo = infPo;
    }

    MeshRenderer[] showMeshRenderers;

    SkinnedMeshRenderer[] showSkinnedMeshRenderer;

    Collider[] showColliders;

    ParticleSystem[] particlesSystem;

    /// <summary>
    /// 设置渲染器显示与否
    /// </summary>
    /// <param name="isShow"></param>
    protected virtual void HideRenderer(bool isShow = false)
    {
        // True means show. Particle systems are toggled by activating their GameObjects, and mesh
        // and skinned renderers by their enabled flag.
        isShowRanderer = isShow;
        for (int i = 0; i < particlesSystem.Length; i++)
        {
            if (isShowRanderer)
            {
                particlesSystem[i].gameObject.SetActive(true);
            }
            else
            {
                particlesSystem[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < showMeshRenderers.Length; i++)
        {
            showMeshRenderers[i].enabled = isShow;
        }
        for (int i = 0; i < showSkinnedMeshRenderer.Length; i++)
        {
            showSkinnedMeshRenderer[i].enabled = isShow;
        }
    }

    protected virtual void ShowRenderer()
    {
        HideRenderer(true);
    }

    /// <summary>
    /// 设置碰撞器显示与否
    /// </summary>
    /// <param name="isShow"></param>
    protected virtual void HideCollider(bool isShow = false)
    {
        // Same naming as HideRenderer: true enables every cached collider, and IsShowBoxCollider
        // reports the last value.
        isShowBoxCollider = isShow;
        for (int i = 0; i < showColliders.Length; i++)
        {
            showColliders[i].enabled = isShow;
        }
    }

    protected virtual void ShowCollider()
    {
        HideCollider(true);
    }

    public bool IsShowBoxCollider
    {
        get
        {
            return isShowBoxCollider;
        }
    }

    private void UpdateShowRenderer(Vector3 postion)
    {
        float gameplayPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        if (!isShowRanderer)
        {
            float distance = Constant.hideTerrainObjectDistance;
            if(infPo != null)
            {
                if(Constant.isHigthQuality && infPo.objectType == (int)BIObjectTypeV2.Ground)
                {
                    distance = 141;
                }
                
            }
            float nearPosZ = gameplayPosZ - Global.GetConstants().terrainLength;
            if (postion.z > nearPosZ && postion.z < gameplayPosZ + distance)
            {
                ShowRenderer();
            }
        }
    }

    private void UpdateShowCollider(Vector3 postion)
    {
        float gameplayPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        if (!isShowBoxCollider)
        {
            float nearPosZ = gameplayPosZ - Global.GetConstants().terrainLength;
            if (postion.z > nearPosZ && postion.z < gameplayPosZ + Global.GetConstants().terrainLength)
            {
                ShowCollider();
            }
        }
    }

    protected Vector3 originPos;
    protected Quaternion originQuaternion;
    public void SaveOriginPos()
    {
        originPos = _thisTransform.localPosition;
        originQuaternion = _thisTransform.localRotation;
    }

    void Start()
    {
        OnStart();
    }




    float _customFixedTime;
    protected virtual void Update()
    {
        //地形物件已死亡，则停止逻辑执行
        if (_isInitiativeDie)
        {
            return;
        }
        // TourBison pieces return here, so they get no movement, no out-of-camera check and no
        // MyFixedUpdate.
        if (InfPo != null && InfPo.objectType == (int)BIObjectTypeV2.TourBison)
        {
            return;
        }

        if (GameManager.IsRun())
        {
            OnUpdate();
            // In FixedUpdate mode this class never calls UpdateMove.
            if (!Constant.isUseFixedUpdate)
            {
                UpdateMove();
            }
            OnUpdateOutCamera();
        }
        // The timer also advances while the game is not running, and it resets to zero rather than
        // keeping the remainder. At 60 fps (about 0.0167 s a frame), 0.033 s have built up after
        // two frames, so MyFixedUpdate fires every second frame.
        _customFixedTime += Time.deltaTime;
        if (_customFixedTime > 0.025f)
        {
            MyFixedUpdate();
            _customFixedTime = 0;
        }
    }

    bool isCheckChildActivity = true;



    private void OnUpdateOutCamera()
    {
        float gameplayPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        if (isCheckChildActivity && InfPo != null)
        {

            // Example: player at 500 and piece length 30 give a limit of 460. Once the piece's z
            // drops below it, the named groups are deactivated and the check stops until
            // CallThisStartDelegate sets isCheckChildActivity again.
            if (_thisTransform.position.z < gameplayPosZ - InfPo.length - 10)
            {
                for (int i = 0; i < _outSceneHideChild.Count; i++)
                {
                    _outSceneHideChild[i].SetActive(false);
                }
                isCheckChildActivity = false;
            }
        }

    }



    /// <summary>
    /// World position cached by MyFixedUpdate and read by CallDieAllFromAmongDelegate, so it can
    /// lag the transform by one timed interval.
    /// </summary>
    protected Vector3 _position;

    protected bool _isInitiativeDie;
    /// <summary>
    /// Set on release and cleared by CallThisStartDelegate; a second release while it is set logs
    /// an error but still proceeds.
    /// </summary>
    private bool _isRelease = false;
    public long uid = 0;

    protected virtual void MyFixedUpdate()
    {
        _position = _thisTransform.position;
        if (!isActivity && data.type == BITypeV2.Dynamic)
        {
            // Only dynamic pieces with a non-zero activityDistance activate here. Example: a piece
            // at z 300 with activityDistance 50 activates once the player's z passes 250.
            float distance = _position.z - data.activityDistance;
            if (distance < SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ() && data.activityDistance != 0)
            {
                CallActivity();
            }
        }
    }

    protected bool isActivity;
    public virtual void CallActivity()
    {
        isActivity = true;
    }

    protected virtual void UpdateMove()
    {
        if (isActivity && data.type == BITypeV2.Dynamic)
        {
            // Translate without a Space argument works in local space, so the piece advances along
            // its own -Z by moveSpeed times the game-speed time value on each call.
            float time = TerrainManagerV3.GameSpeedTimeNow;
            if (data.moveSpeed != 0)
            {
                _thisTransform.Translate(0, 0, -data.moveSpeed * time);
            }
        }
    }

    /// <summary>
    /// 初始化逻辑数据
    /// </summary>
    public virtual void InitData()
    {
        isActivity = false;
        _isInitiativeDie = false;
    }

    private TerrainObject GetRootObject()
    {

        // Follows parentObject links up to the topmost ancestor; since it starts from this, the
        // result is never null.
        TerrainObject temp = this;
        while (temp != null)
        {
            if (temp.parentObject == null)
            {
                return temp;
            }
            temp = temp.parentObject;
        }
        return temp;
    }

    /// <summary>
    /// 停止
    /// </summary>
    public virtual void Hide()
    {
        CallThisHideDelegate();
    }

    protected virtual void OnAwakeThis()
    {

    }

    protected virtual void OnStart()
    {

    }

    protected virtual void OnFixedUpdate()
    {

    }

    protected virtual void OnUpdate()
    {

    }



    public virtual void CallAllReleaseDelegate()
    {
        CallThisReleaseDelegate();
    }


    public void CallAllReleaseModelDelegate()
    {
        // infPo is dereferenced without a check. Events, ground, models, teaching pieces and brick
        // roadblocks are released, as is any static piece that is not a currency group; dynamic
        // pieces of other types stay.
        BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;

        if (objectType == BIObjectTypeV2.Event || objectType == BIObjectTypeV2.Ground || objectType == BIObjectTypeV2.Model ||
        objectType == BIObjectTypeV2.Teach || (objectType == BIObjectTypeV2.Roadblock && infPo.typeParam == (int)BIConditionType.Bricks)
        || (objectType != BIObjectTypeV2.CurrencyGroup && data.type == BITypeV2.Static))
        {
            CallThisReleaseDelegate();
        }
    }

    public void CallAllDieBurrowDelegate()
    {
        // Only burrow events are released; everything else is left untouched.
        BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
        if (objectType == BIObjectTypeV2.Event)
        {
            if (infPo.typeParam == (int)BIEventType.Event_Burrow)
            {
                CallThisReleaseDelegate();
            }
        }
    }

    public virtual void CallThisStartDelegate()
    {
        for (int i = 0; i < _outSceneHideChild.Count; i++)
        {
            // The type check sits inside the loop, so for that type no named group is reactivated
            // at all.
            if (infPo.objectType == 5) continue;//动态怪物无Colliders


            _outSceneHideChild[i].SetActive(true);
        }
        // Clears the flags set by the out-of-camera check and by release, re-enables colliders and
        // renderers, then lets InitData clear activity and death.
        isCheckChildActivity = true;
        _isRelease = false;
        HideCollider(true);
        HideRenderer(true);
        InitData();
    }

    public virtual void CallThisReleaseDelegate()
    {
        if (_isRelease)
        {
            Debug.LogError("_isInitiativeDie = true");
        }
        _isRelease = true;
        _isInitiativeDie = true;
        _thisTransform.position = new Vector3(0, 0, -1000);
        SingletonManagerBase<TerrainManagerV3>.GetInstance().AddReleaseObjectPool(this);
        // Clearing the root removes this uid from the TerrainObj's child table, which is why
        // TerrainObj copies its children before broadcasting.
        RootObj = null;
    }

    public virtual void CallThisDieDelegate()
    {
        //地形物件被杀死

        Hide();
        // In the base class, Hide already disables colliders and renderers and sets this flag
        // through CallThisHideDelegate; the piece stays in its root and is not pooled.
        _isInitiativeDie = true;
    }

    public virtual void CallThisHideDelegate()
    {
        //地形物件被杀死
        HideCollider(false);
        HideRenderer(false);
        _isInitiativeDie = true;
    }


    public virtual void CallDieFromAmongDelegate(float min, float max)
    {
        // A piece dies if it or its topmost parent lies strictly inside the window from the
        // player's z plus min to plus max. Example: player at 100 with min 0 and max 50 gives the
        // window (100, 150), so a child at 160 whose parent sits at 120 still dies.
        float gameplayPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        TerrainObject rootObject = GetRootObject();
        bool isRtueRelease = false;
        if (rootObject != null)
        {
            if (rootObject._thisTransform.position.z > gameplayPosZ + min)
            {
                if (rootObject._thisTransform.position.z < gameplayPosZ + max)
                {
                    isRtueRelease = true;
                }
            }
        }
        if ((isRtueRelease) || (_thisTransform.position.z > gameplayPosZ + min && _thisTransform.position.z < gameplayPosZ + max))
        {
            BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
            BIEventType eventType = (BIEventType)infPo.typeParam;

            // Ground, model, tunnel and AI path pieces never die here, and events die only when
            // they are burrow events.
            if (objectType == BIObjectTypeV2.Ground || objectType == BIObjectTypeV2.Model || objectType == BIObjectTypeV2.Tunnel ||
                objectType == BIObjectTypeV2.AiPath)
            {
                return;
            }
            else if (objectType == BIObjectTypeV2.Event)
            {
                if (eventType != BIEventType.Event_Burrow)
                {
                    return;
                }
            }
            CallThisDieDelegate();
        }

    }

    public virtual void CallDieAllFromAmongDelegate(float min, float max)
    {
        float gameplayPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        // Uses the cached _position rather than the transform and ignores parents. Unlike
        // CallDieFromAmongDelegate, tunnel pieces can die here, and the only events that die are
        // tunnel entry and exit ones.
        if (_position.z > gameplayPosZ + min && _position.z < gameplayPosZ + max)
        {
            BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
            BIEventType eventType = (BIEventType)infPo.typeParam;

            if (objectType == BIObjectTypeV2.Ground || objectType == BIObjectTypeV2.Model || objectType == BIObjectTypeV2.AiPath)
            {
                return;
            }
            else if (objectType == BIObjectTypeV2.Event)
            {
                if (eventType != BIEventType.Event_InTunnel && eventType != BIEventType.Event_OutTunnel)
                {
                    return;
                }
            }
            CallThisDieDelegate();
        }
    }


}
