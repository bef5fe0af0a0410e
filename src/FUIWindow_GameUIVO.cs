/*
 * Drives the in-game HUD on a FairyGUI view: score and high-score banner, gold counter, active
 * buffer icons, task progress, treasure-box and currency popups, teaching arrows and swipe
 * direction detection. CreateWindow builds the view and attaches this component, SetWindow stores
 * it and runs OnInitWindow to fill the object pools, InitOnAwake wires buttons and
 * NotificationCenter observers, and ReStart resets state at the start of each run. After that,
 * FixedUpdate advances the score, LateUpdate ticks buffer icons, and OnUpdate plays queued popups
 * one at a time. Other systems reach the HUD mostly through posted notifications, whose handlers
 * feed the shared lists and pools.
 */
using System; 
using System.Collections.Generic; 
using System.Collections; 
using UnityEngine; 
using FairyGUI; 
using DG.Tweening; 
using global; 
using game;

public class FUIWindow_GameUIVO : FUIWindowBase 
{ 
	public FUIWindow_GameUIVO ()
	{
	}
	
	/// <summary>
	/// Set once a swipe has produced a direction, so one gesture pushes at most one swipe until
	/// OnSwipeBegin or OnSwipeEnd clears it.
	/// </summary>
	private bool _isPushInputEvent;

	/// <summary>
	/// Holds the gesture velocity at swipe start, not a position; CheckGesture compares it with
	/// _moveSwipePos.
	/// </summary>
	private Vector2 _startSwipePos;
	
	private Vector2 _moveSwipePos;

    /// <summary>
    /// Captured by InitScoreV2; UpdateScoreV2 reads it every fixed step, so InitScoreV2 has to run
    /// before scoring starts.
    /// </summary>
    private SUser user;

    /// <summary>
    /// Snapshot of the best score taken at run start, so the banner target stays fixed even as
    /// user.highScores climbs during the run.
    /// </summary>
    private float lastHigth;

    /// <summary>
    /// Buffer icons currently in the HUD list, at most one per BufferType; they come from and
    /// return to _shuxingPool.
    /// </summary>
    private List<UI_shuxing1> buffers = new List<UI_shuxing1>();

    /// <summary>
    /// Popups waiting or playing; only the first entry is processed each frame, so they show one
    /// after another.
    /// </summary>
    private  List<UI_AddCurrencyPropEvent> propEvent = new List<UI_AddCurrencyPropEvent>();

    private Queue<UI_AddCurrencyPropEvent> propUIPool = new Queue<UI_AddCurrencyPropEvent>();

    private Queue<UI_shuxing1> _shuxingPool = new Queue<UI_shuxing1>();

    private float _lastDistance = 0f;

    /// <summary>
    /// Last score computed by UpdateScoreV2; -1 marks that nothing has been computed yet this run.
    /// </summary>
    private long _tempScore=-1;

    /// <summary>
    /// Minimum best score for the banner to appear, and also the lower bound of the distance at
    /// which it shows.
    /// </summary>
    private const int HIGH_SCORE_UI_DISTANCE= 1000;

    /// <summary>
    /// Becomes true once the run passes lastHigth, so the banner hides and the effect plays only
    /// once per run.
    /// </summary>
    private bool isHigthOut;

    /// <summary>
    /// Task icons in the same order as the current task's conditions; UpdateTaskStart indexes them
    /// by condition index.
    /// </summary>
    private List<UI_BJ_icon> _taskIcons = new List<UI_BJ_icon>();
    //-------------粒子相关-------------------	
    private EffectBase gaofenEffectBase = null;
    private FairyGUI.GoWrapper gaofenwrapper = null;
    #region	Field
    protected global::game.UI_GameUI _fui;

    #endregion
    public override void InitOnAwake()
    {
        // The five prop buttons pass their BufferType as callback data, and AddProp casts it back.
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_zanting, PauseClick);

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Plane, AddProp, BufferType.Prop_Plane);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Double, AddProp, BufferType.Prop_Double);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Helmet, AddProp, BufferType.Prop_Helmet);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_Magnet, AddProp, BufferType.Prop_Magnet);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_prop_DoubleScore, AddProp, BufferType.Prop_DoubleScore);
        //游戏币更新
        NotificationCenter.DefaultCenter().AddObserver(this, CallAddGameGold, "g_u_add_g");
        //游戏双倍积分
        NotificationCenter.DefaultCenter().AddObserver(this, CallDoubleScore, "g_u_b_d_s");
        //添加buffer
        NotificationCenter.DefaultCenter().AddObserver(this, CallAddBuffer, "ui_add_buffer");
        //删除buffer
        NotificationCenter.DefaultCenter().AddObserver(this, CallRemoveBuffer, "ui_remove_buffer");

        NotificationCenter.DefaultCenter().AddObserver(this, CallGameflashwhite, "u_g_f_white");

        NotificationCenter.DefaultCenter().AddObserver(this, CallClearToBlack, "u_g_f_black");

        NotificationCenter.DefaultCenter().AddObserver(this, CallBlackToClear, "u_g_f_clear");

        NotificationCenter.DefaultCenter().AddObserver(this, AddCurrencyPropEvent, "u_g_event_add_cur");

        NotificationCenter.DefaultCenter().AddObserver(this,NotifTaskUpdate, "u_g_t_update");

        // Runs once when awakened: the score widget's trophy icon starts hidden and the counter
        // tracks gold.
        _fui.m_BJ_defen.ShowTophyIcon(false);

        _fui.m_BJ_daojushuliang.SetCurrency(Currency.Gold, false);

    }

    public void SetPauseBtnVisible(bool isVisible)
    {
        _fui.m_Btn_zanting.visible = isVisible;
    }

    public void PlayTeachFinishAni()
    {
        _fui.t_ani_teach_finish.Play();
    }

    /// <summary>
    /// Called from SetWindow. InitData runs before the pools exist; ClearBufferIcon then has no
    /// icons to return.
    /// </summary>
    void OnInitWindow()
    {

        _fui.fairyBatching = true;
        InitData();

        CreateUIShuxingPool();

        CreatepPropUIPool();

    }

    public override void ReAwake()
    {
    }

    /// <summary>
    /// InitScoreV2 comes first so the best-score snapshot is taken before any of this run's scoring
    /// can raise user.highScores.
    /// </summary>
    public override void ReStart()
    {
    
        InitScoreV2();

        ResetIcons();

        InitData();

        AudioManager.PlayBGM(SoundId.run_bgm);

        SetTeachResume();

        // The pause button is hidden during a teaching game.
        SetPauseBtnVisible(!SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame());

        SingletonManagerBase<ADManager>.GetInstance().PlayVideo(ADManager.ADID.run_in_game, (int type, string desc) =>
        {
            Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
        });

    }


    #region 道具UI
    //创建道具池子
    void CreatepPropUIPool()
    {
        // The popup pool starts with 3 items. AddCurrencyPropEvent creates another when the queue
        // is empty.
        for (int i = 0; i < 3; i++)
        {
            UI_AddCurrencyPropEvent data = UI_AddCurrencyPropEvent.CreateInstance();
            propUIPool.Enqueue(data);
        }
    }
    #endregion

    //设置
    void SetPropList()
    {
        //删除所有数据
        int count = _fui.m_List_start.numItems;

        for (int i = 0; i < count; i++)
        {
            UI_Gamestart_list item = _fui.m_List_start.GetChildAt(i) as UI_Gamestart_list;

            int id = i + 1;

            PropValueInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(id);

            item.m_icon.m_Text_shu.visible = false;

            item.m_icon.m_icon.icon = UIPackage.GetItemURL(po.upgradeIconName[0], po.upgradeIconName[1]);

            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(item.m_Btn_goumai, i, BuyAndUseProp, po);

        }

        // The start-prop animation plays only when the user's score multiplier is above the
        // configured threshold.
        if (user.scoreMultiple > Global.GetConstants().openGameBuyProp)
        {
            _fui.t_Ani_StartProp.Play();
        }

    }

    private void PauseClick(FUIEventCallBack callBack)
    {
        // Pausing is ignored once the game is over.
        if(GameManager.IsGameOver()) 
        {
            return;
        }
        
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.GamePauseUI);

        GameManager.GameToPause();
    }

    void PushSwipe(SwipeDirection dir)
    {
        if(Global.gamePushSwipe != null)
        {
            Global.gamePushSwipe(dir);
        }
    }


    void LateUpdate()
    {
        //buffer 计算
        UpdateBufferIcon();
    }

    #region 道具点击

    void AddProp(FUIEventCallBack callBack)
    {
        // The cast works because InitOnAwake registered each prop button with a BufferType as its
        // data.
        BufferType prop = (BufferType)callBack.data;

        SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(prop);
    }
    #endregion

    #region Update

    /// <summary>
    /// Each popup moves through three states over successive frames: not shown, so it starts its in
    /// animation; playing, so it is ticked; and over, so it is released, detached and returned to
    /// propUIPool.
    /// </summary>
    protected override void OnUpdate()
    {
        if (propEvent.Count > 0)
        {
            UI_AddCurrencyPropEvent item = propEvent[0];
            if (!item.IsShow())
            {
                item.PlayIn();

                // Treasure boxes and the four egg kinds also animate the box slots; other
                // currencies only show the popup.
                if (item.Data.currency == Currency.TreasureBox 
                || item.Data.currency == Currency.Egg_color 
                || item.Data.currency == Currency.Egg_golden 
                || item.Data.currency == Currency.Egg_blue
                || item.Data.currency == Currency.Egg_green)
                {
                    // addEggSort already includes the new egg, so count - 1 lights only the
                    // earlier slots. With 3 eggs, slots 0 and 1 light now, and slot 2 lights when
                    // the flying icon arrives.
                    long count = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort.Count;

                    _fui.t_Ani_AddBaoXiang.Play();

                    SetTreasureBoxAniColor(count-1, item.Data.isFull);

                    if (!item.Data.isFull)
                    {
                        // A full box does not fly; SetTreasureBoxAniColor has already shown all
                        // slots with the red animation.
                        StartCoroutine(StartTreasureBoxMove(item,(int)(count-1)));
                    }
                    else
                    {

                    }
                   
                }

            }
            else if (item.IsOver())
            {

                // The popup is detached and pooled rather than disposed, so AddCurrencyPropEvent
                // can reuse it.
                item.ReleaseEffect();

                _fui.RemoveChild(item);

                propUIPool.Enqueue(item);

                propEvent.Remove(item);

            }
            else
            {
                item.Update();
            }
        }
    }

    //宝箱飞向列表
    private IEnumerator StartTreasureBoxMove(UI_AddCurrencyPropEvent prop, int num)
    {
        yield return new WaitForSeconds(1.5f);

        Vector2 startPos = prop.m_com.m_load_iconl.LocalToGlobal(Vector2.zero);

        GObject target = _fui.m_List_Baoxiang.GetChildAt(num);
        Vector2 endPos = target.LocalToGlobal(Vector2.zero);
        // The y coordinate is moved to the slot's vertical centre.
        endPos.x = 1f + target.width / 2f;
        endPos.y += target.height / 2f;

        CreateTreasureBoxMoveTarget(prop, _fui, startPos, endPos, 0.6f);

        yield return new WaitForSeconds(0.6f);

        if (prop.Data.currency == Currency.TreasureBox
        || prop.Data.currency == Currency.Egg_color
        || prop.Data.currency == Currency.Egg_golden
        || prop.Data.currency == Currency.Egg_blue
        || prop.Data.currency == Currency.Egg_green)
        {
            if (!prop.Data.isFull)
            {
                // Count is read again after the flight, and isShow makes slot count - 1, the
                // newest, play its scale animation.
                long count = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort.Count;

                SetTreasureBoxAniColor(count, false, true);
            }
        }
    }

    /// <summary>
    /// Creates a throwaway icon for the popup's currency and tweens its position to target and its
    /// scale to half, both linearly over moveTime; the position tween disposes the icon when done,
    /// so callers must not keep the returned object.
    /// </summary>
    public  static UI_GameUICreateBaoxianxiang_icon CreateTreasureBoxMoveTarget(UI_AddCurrencyPropEvent prop, GComponent parant, Vector2 startPos,Vector2 target,float moveTime)
    {
        UI_GameUICreateBaoxianxiang_icon icon = UI_GameUICreateBaoxianxiang_icon.CreateInstance();
        CurrencyInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)prop.Data.currency);
        icon.m_icon.icon = UIPackage.GetItemURL(po.btnIconName[0], po.btnIconName[1]);
        icon.xy = startPos;
        Vector2 scale = icon.scale;
        DOTween.To(() => {return startPos; }, r =>
        {
            icon.xy = r;
        }, target, moveTime).SetEase(Ease.Linear).OnComplete(()=> 
        {
            icon.Dispose();
        });

        DOTween.To(() => { return scale; }, r =>
        {
            icon.scale = r;
        }, Vector2.one * 0.5f, moveTime).SetEase(Ease.Linear);

            parant.AddChild(icon);

        return icon;
    }
    //更新宝箱动画的颜色
    public void SetTreasureBoxAniColor(long number,bool isFull,bool isShow = false)
    {
        int count = _fui.m_List_Baoxiang.numChildren;
        for (int i = 0; i < count; i++)
        {
            UI_daoju item = _fui.m_List_Baoxiang.GetChildAt(i) as UI_daoju;

            if (i < number|| isFull)
            {
                List<int> eggs = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().addEggSort;

                if (i < eggs.Count)
                {
                    CurrencyInfoPO potemp = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(eggs[i]);
                    item.m_icon.icon = UIPackage.GetItemURL(potemp.btnIconName[0], potemp.btnIconName[1]);
                }
            

                item.visible = true;

                if (isFull)
                {
                    item.t_Ani_rad.Play();
                }
                else
                {
                    item.t_Ani_white.Play();
                }
                if (isShow)
                {
                    if (i == (number - 1))
                    {
                        item.t_Ani_smallToScale.Play();
                    }
                }

            }
            else
            {
                item.visible = false;
            }
        }
    }
    #endregion

    #region 道具和buffer池子
    //创建Buffer池子
    public void CreateUIShuxingPool()
    {
        // Ten buffer icons are made up front; AddBufferIcon dequeues from this pool without
        // creating new ones.
        for (int i = 0; i < 10; i++)
        {
            UI_shuxing1 data = UI_shuxing1.CreateInstance();
            _shuxingPool.Enqueue(data);
        }
    }

    //清空buffer图标
    private void ClearBufferIcon()
    {
        // The children are only detached, and the icons listed in buffers go back to _shuxingPool.
        _fui.m_List.RemoveChildren(0,-1, false);
        foreach (var item in buffers)
        {
            _shuxingPool.Enqueue(item);
        }
        buffers.Clear();
    }

    //移除buffer图标
    private void RemoveBufferIcon(BufferState state)
    {


        for (int i = 0; i < buffers.Count; i++)
        {
            var item = buffers[i];
            if (item.state.type == state.type)
            {
                _fui.m_List.RemoveChild(item);

                buffers.RemoveAt(i);

                _shuxingPool.Enqueue(item);
                return;
            }
        }
    }

    //添加buffer图标
    private void AddBufferIcon(BufferState state)
    {
        // Type 0, double score and dizziness get no icon; double score is instead shown by
        // CallAddBuffer's multiplier animation.
        if (state.type == 0 || state.type == BufferType.Prop_DoubleScore || state.type == BufferType.Dizziness)
        {
            return;
        }

        var item = GetBufferIcon(state.type);

        // A repeated buffer of a type already shown keeps its existing icon instead of adding a
        // second one.
        if (item != null)
        {
            return;
        }

        item = _shuxingPool.Dequeue();
        item.InitBuffer(state);
        buffers.Add(item);
        _fui.m_List.AddChild(item);
    }

    //获取buffer
    private UI_shuxing1 GetBufferIcon(BufferType type)
    {
        for (int i = 0; i < buffers.Count; i++)
        {
            if (buffers[i].state.type == type)
            {
                return buffers[i];
            }
        }
        return null;
    }

    //更新buffer数值
    private void UpdateBufferIcon()
    {
        // Called from LateUpdate, so each icon refreshes after the frame's Update calls.
        for (int i = 0; i < buffers.Count; i++)
        {
            buffers[i].UpdateBuffer();
        }
    }
    #endregion

    #region 距离和游戏币数量刷新

    //更新游戏分数
    void InitScoreV2()
    {
        // Called from ReStart; resets the banner flag so the high-score banner can show again in
        // the new run.
        user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();

        lastHigth = user.highScores;

        isHigthOut = false;
    }


    void FixedUpdate()
    {
        UpdateScoreV2();
    }

    //更新分数
    public void UpdateScoreV2() 
    {
        {
            int scoreMultiple = user.scoreMultiple * GameManager.GetScoreMultiple();
            float distance = TerrainManagerV3.CurRunDistance;
            long score = (long)(scoreMultiple * distance);

            // With unchanged distance and multiplier nothing is recomputed, and the task and score
            // updates are skipped.
            if (_tempScore == score)
            {
                return;
            }

            long subNumber = score - (long)(scoreMultiple * _lastDistance);

            _lastDistance = distance;

            _tempScore = score;

            SingletonManagerBase<TaskManager>.GetInstance().CoverTaskPlan(TaskType.traveled, distance);
            // The widget is given the total as it stood before this step's increment is added
            // below.
            _fui.m_BJ_defen.SetScore(SingletonManagerBase<GameManager>.GetInstance().CurGameScore);

            SingletonManagerBase<GameManager>.GetInstance().CurGameScore += subNumber ;

            // The banner compares the multiplier times distance with the best score, not
            // CurGameScore. The threshold is 10% of the best score, at least 1000. Example: best
            // 20000 gives limit 2000, so the banner appears from score 18000; best 5000 gives 500,
            // raised to 1000.
            float scoreLimit = lastHigth - score;

            float limit = lastHigth * 0.1f;

            if (limit < HIGH_SCORE_UI_DISTANCE)
            {
                limit = HIGH_SCORE_UI_DISTANCE;
            }

            if (lastHigth > HIGH_SCORE_UI_DISTANCE && scoreLimit <= limit && !isHigthOut)
            {
                // IsShowHighScores on GameManager keeps the show animation from replaying on later
                // steps.
                if (!SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores)
                {
                    _fui.m_gaofen.visible = true;
                    _fui.t_Ani_ShowHighScore.Play();
                    SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores = true;
                }

                // The run has passed the old best, so the banner is reversed and hidden and the
                // effect plays once.
                if (scoreLimit < 0)
                {
                    _fui.t_Ani_ShowHighScore.PlayReverse(() =>
                    {
                        _fui.m_gaofen.visible = false;
                    });
                    isHigthOut = true;
                    PlayTopScoreEffect();

                }
                else
                {
                    _fui.m_gaofen.m_Text_fenshu.text = BXStringUtil.ForamtMoneyInt(scoreLimit);
                }
            }
            //如果如果超过最高分 最高分会跟着游戏分。
            if (user.highScores < SingletonManagerBase<GameManager>.GetInstance().CurGameScore)
            {
                user.highScores = SingletonManagerBase<GameManager>.GetInstance().CurGameScore;
            }
        }
   
    }

    // 更新分数数量
    IEnumerator UpdateScore()
    {
        {
            SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
            float lastHigth = user.highScores;

            isHigthOut = false;

            while (true)
            {
                int scoreMultiple = user.scoreMultiple * GameManager.GetScoreMultiple();
                float distance = TerrainManagerV3.CurRunDistance;
                long score = (long)(scoreMultiple * distance);

                if (_tempScore == score)
                {
                    // Yielding a non-null value like 1 waits one frame before checking again.
                    yield return 1;
                    continue;
                }

                _tempScore = score;

                SingletonManagerBase<TaskManager>.GetInstance().CoverTaskPlan(TaskType.traveled, distance);
                _fui.m_BJ_defen.SetScore(score);
                SingletonManagerBase<GameManager>.GetInstance().CurGameScore = score;
                float scoreLimit = lastHigth - score;

                float limit = lastHigth * 0.1f;

                if (limit < HIGH_SCORE_UI_DISTANCE)
                {
                    limit = HIGH_SCORE_UI_DISTANCE;
                }

                if (lastHigth > HIGH_SCORE_UI_DISTANCE && scoreLimit <= limit && !isHigthOut)
                {
                    if (!SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores)
                    {
                        _fui.m_gaofen.visible = true;
                        _fui.t_Ani_ShowHighScore.Play();
                        SingletonManagerBase<GameManager>.GetInstance().IsShowHighScores = true;
                    }

                    if (scoreLimit < 0)
                    {
                        _fui.t_Ani_ShowHighScore.PlayReverse(() =>
                        {
                            _fui.m_gaofen.visible = false;
                        });
                        isHigthOut = true;
                        PlayTopScoreEffect();
                        
                    }
                    else
                    {
                        _fui.m_gaofen.m_Text_fenshu.text = BXStringUtil.ForamtMoneyInt(scoreLimit);
                    }
                }
                //如果如果超过最高分 最高分会跟着游戏分。
                if (user.highScores < score)
                {
                    user.highScores = score;
                }

                yield return new WaitForSeconds(0.1f);
            }
        }

    }

    //最高分创建粒子效果 游戏期间只播放一次
    private void PlayTopScoreEffect()
    {
        gaofenEffectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_gaofen);
        // AutoRelease is off so the effect persists until ReleaseTopScoreEffect, which runs when
        // the TopScore animation completes.
        gaofenEffectBase.AutoRelease = false;
        gaofenEffectBase.ReStart(true);

        gaofenwrapper = new GoWrapper(gaofenEffectBase.gameObject);
        _fui.m_gaofenTexiao.SetNativeObject(gaofenwrapper);

        _fui.t_Ani_TopScore.Play(()=> 
        {
            ReleaseTopScoreEffect();
        });
 
    }

    /// <summary>
    /// Null checks let this run both from the animation callback and from DisposeWindow without
    /// double release.
    /// </summary>
    private void ReleaseTopScoreEffect()
    {
        //释放
        if (gaofenwrapper != null)
        {
            gaofenwrapper.wrapTarget = null;
            gaofenwrapper = null;
        }
        if (gaofenEffectBase != null)
        {
            gaofenEffectBase.DestoryThis();
            gaofenEffectBase = null;
        }


    }
    #endregion

    #region NotificationCenter    
    void CallUpdateCurTIndex(Notification notif)
    {
        int id = (int)notif.Object;
    }

    void CallAddGameGold(Notification notif)
    {
        long gold = (long)notif.Object;
        // The gold amount from the notification is passed on with a 0.2 s duration.
        _fui.m_BJ_daojushuliang.UpdateCurrency(gold,0.2f);
      

    }

    void CallDoubleScore(Notification notif)
    {
        // Shows the combined multiplier, user.scoreMultiple times the game's, the same product
        // UpdateScoreV2 uses.
        SUser user = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        bool a = (bool)notif.Object;

        int scoreMultiple = user.scoreMultiple * GameManager.GetScoreMultiple();
        _fui.m_BJ_defen.SetScoreMultiple(scoreMultiple);

    }

    void CallAddBuffer(Notification notif)
    {
        
        BufferState state =((BufferState) notif.Object);
        // Double score is announced on the score widget; AddBufferIcon then skips it.
        if (state.type == BufferType.Prop_DoubleScore)
        {
            _fui.m_BJ_defen.PlayMultipleAction();
        }
        AddBufferIcon(state);

    }

    void CallRemoveBuffer(Notification notif)
    {
        BufferState state = (BufferState)notif.Object;
        RemoveBufferIcon(state);
    }

    void CallGameflashwhite(Notification notif)
    {
        _fui.t_Ani_Gameflashwhite.Play();

    }

    void CallClearToBlack(Notification notif)
    {
        _fui.t_Ani_ClearToBlack.Play();

    }

    void CallBlackToClear(Notification notif)
    {
        _fui.t_Ani_BlackToClear.Play();

    }

    /// <summary>
    /// Popups come from the pool when available, else a new one is created, so the pool grows if
    /// many arrive at once; OnUpdate shows them in arrival order.
    /// </summary>
    void AddCurrencyPropEvent(Notification notif)
    {
        AddCurrencyPropEventData data = (AddCurrencyPropEventData)notif.Object;
        UI_AddCurrencyPropEvent prop = propUIPool.Count > 0 ? propUIPool.Dequeue() : UI_AddCurrencyPropEvent.CreateInstance();
        prop.Init(data);
        _fui.AddChild(prop);
        propEvent.Add(prop);
    }
    #endregion
    /// <summary>
    /// Disposes pooled items, task icons, the effect, popups still queued and the score widget
    /// before the base teardown.
    /// </summary>
    public override void DisposeWindow()
    {
        foreach (var data in _shuxingPool)
        {
            data.Dispose();
        }

        foreach (var data in propUIPool)
        {
            data.Dispose();
        }

        _shuxingPool.Clear();

        propUIPool.Clear();

        _taskIcons.Clear();

        _fui.m_List_TaskInfo.RemoveChildren(0,-1,true);
        
        ReleaseTopScoreEffect();

        for (int i = 0; i < propEvent.Count; i++)
        {
            UI_AddCurrencyPropEvent item = propEvent[i];

            item.Dispose();
        }

        _fui.m_BJ_defen.Dispose();
        
        base.DisposeWindow();
    }

    #region RegisterSwipeCtrl
    private void RegisterSwipeCtrl()
    {

    }

    #endregion
    private void InitData()
    {
        _lastDistance = 0f;
        _tempScore = -1;

        _isPushInputEvent = false;

        _startSwipePos = Vector2.zero;

        _moveSwipePos = Vector2.zero;

        int scoreMultiple = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple;
        int curGameScore = 0;

        _fui.m_BJ_defen.SetScoreMultiple(scoreMultiple);
        _fui.m_BJ_defen.SetScore(curGameScore);

        _fui.m_BJ_daojushuliang.UpdateCurrency(0);

        ClearBufferIcon();

    }


    /// <summary>
    /// Starting a new gesture records the base velocity and re-arms the one-push-per-swipe flag.
    /// </summary>
    void OnSwipeBegin(EventContext context)
    {
        SwipeGesture sender = context.sender as SwipeGesture;

        _startSwipePos = sender.velocity;
        
        _isPushInputEvent = false;
    }

    void OnSwipeMove(EventContext context)
    {
        SwipeGesture sender = context.sender as SwipeGesture;

        _moveSwipePos = sender.velocity;
        // The first move that yields a direction pushes it; later moves in the same gesture are
        // ignored.
        if (!_isPushInputEvent)
        {
            var dir = CheckGesture();
            if (dir != SwipeDirection.Non)
            {
                PushSwipe(dir);
                _isPushInputEvent = true;
            }
        }
    }

    void OnSwipeEnd(EventContext context)
    {

        _isPushInputEvent = false;
 
    }


    /// <summary>
    /// Returns the direction of the dominant axis of the velocity change; positive y maps to Down.
    /// Example: dx 30, dy -10 gives Right; dx 5, dy -40 gives Up. Equal magnitudes, including zero
    /// change, give Non.
    /// </summary>
    SwipeDirection CheckGesture()
    {
        float x = _moveSwipePos.x - _startSwipePos.x;
        float y = _moveSwipePos.y - _startSwipePos.y;

        if (Mathf.Abs(x) > Mathf.Abs(y) && x > 0)
        {
            return SwipeDirection.Right;
        }
        if (Mathf.Abs(x) > Mathf.Abs(y) && x < 0)
        {
            return SwipeDirection.Left;
        }
        if (Mathf.Abs(y) > Mathf.Abs(x) && y > 0)
        {
            return SwipeDirection.Down;
        }
        if (Mathf.Abs(y) > Mathf.Abs(x) && y < 0)
        {
            return SwipeDirection.Up;
        }
        return SwipeDirection.Non;
    }


//---------------游戏任务---------

    // 重新显示
    private void ResetIcons()
    {

        // Rebuilds one icon per condition of the current task, reading progress and maximum from
        // the arrays at the same index, so _taskIcons[i] matches conditions[i].
        TaskManager.TaskData taskData = SingletonManagerBase<TaskManager>.GetInstance().GetCurTask();
        _fui.m_List_TaskInfo.RemoveChildren(0,-1,true);
        _taskIcons.Clear();

        //创建
        for (int i = 0; i < taskData.conditions.Count; i++)
        {
            ConditionInfoPO conditionPO = taskData.conditions[i];

            int plan = (int)taskData.stask.taskPlan[i];

            int maxplan = (int)taskData.stask.taskMaxPlan[i];

            UI_BJ_icon uiitem = UI_BJ_icon.CreateInstance();
            uiitem.SetData(conditionPO, plan, maxplan);
            _fui.m_List_TaskInfo.AddChild(uiitem);

            _taskIcons.Add(uiitem);
        }

    }

    //每次任务更新时进行一次通知
    private void NotifTaskUpdate(Notification notif)
    {
        TaskManager.TaskData taskData = (TaskManager.TaskData)notif.Object;

        StartCoroutine(UpdateTaskStart(taskData));
    }

    /// <summary>
    /// The branch depends only on the first condition's type, while isFinish comes from the
    /// notified task data. For types 9 and 5 the counts and the show animation happen only on
    /// completion; other types always show. Values update after 0.8 s, and after 2.5 more seconds a
    /// finished task pays out its rewards.
    /// </summary>
    private IEnumerator UpdateTaskStart(TaskManager.TaskData taskData)
    {

        TaskManager.TaskData taskInfo = SingletonManagerBase<TaskManager>.GetInstance().GetCurTask();

        ConditionInfoPO conditionInfoPO = taskInfo.conditions[0];

        bool isFinish = taskData.stask.taskState == 2;

        if (conditionInfoPO.type == 9 || conditionInfoPO.type == 5)
        {
     

            if (isFinish)
            {
                for (int i = 0; i < taskInfo.conditions.Count; i++)
                {
                    ConditionInfoPO conditionPO = taskInfo.conditions[i];

                    UI_BJ_icon uiItem = _taskIcons[i];

                    int plan = (int)taskInfo.stask.taskPlan[i];

                    int maxplan = (int)taskInfo.stask.taskMaxPlan[i];

                    if (conditionInfoPO.type == 9 || conditionInfoPO.type == 5)
                    {

                        uiItem.UpdateCount(conditionPO, plan, maxplan);
                    }
                }

            

                _fui.t_Ani_ShowTask.Play();
            }
        }
        else
        {
            _fui.t_Ani_ShowTask.Play();
        }

        yield return new WaitForSeconds(0.8f);

        for (int i = 0; i < taskInfo.conditions.Count; i++)
        {
            ConditionInfoPO conditionPO = taskInfo.conditions[i];
            UI_BJ_icon uiItem = _taskIcons[i];
            int plan = (int)taskInfo.stask.taskPlan[i];
            int maxplan = (int)taskInfo.stask.taskMaxPlan[i];

            if (conditionInfoPO.type == 9 || conditionInfoPO.type == 5)
            {
                if (isFinish)
                {
                    uiItem.UpdateValue(conditionPO, plan, maxplan, true);
                }
            }
            else
            {
                uiItem.UpdateValue(conditionPO, plan, maxplan,true);
            }
        }


        yield return new WaitForSeconds(2.5f);

        if (isFinish)
        {
            //领取奖励
            int id = taskData.stask.dayCount - 1;
            TaskAwardInfoPO taskAwardInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TaskAwardInfoPO>(id);
            for (int i = 0; i < taskAwardInfoPO.awardsId.Count; i++)
            {
                int id2 = taskAwardInfoPO.awardsId[i];
                AwardInfoPO award = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(id2);
                SingletonManagerBase<AwardManager>.GetInstance().Award(award);

                //播放特效
                PushGameUIAddCurrencyEvent((Currency)award.value1, award.value2);
            }
        }

    }

    //通知UI加东西
    private void PushGameUIAddCurrencyEvent(Currency currency, int count)
    {
        AddCurrencyPropEventData data;
        data.addCount = count;
        data.currency = currency;
        // isFull false makes a treasure-box or egg reward fly into its slot in OnUpdate.
        data.isFull = false;
        NotificationCenter.DefaultCenter().PostNotification("u_g_event_add_cur", data);
    }

    /// <summary>
    /// Shows the prop list after 4 s and hides it 4 s later.
    /// </summary>
    private IEnumerator ShowPropList()
    {
        yield return new WaitForSeconds(4);
        _fui.t_List_in.Play();

        yield return new WaitForSeconds(4);
        _fui.t_List_out.Play();
    }

    #region  道具
    void BuyAndUseProp(FUIEventCallBack callBack)
    {
        PropValueInfoPO po = (PropValueInfoPO)callBack.data;

        int taskId = 0;

        // Prop ids 1 to 4 map to a buffer and a task id from 6 to 9; any other id adds nothing and
        // records no task progress.
        switch (po.id)
        {
            case 1:
                SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Double);
                taskId = 6;//双倍积分
                break;
            case 2:
                SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Helmet);
                taskId = 7;//无敌头盔
                break;
            case 3:
                SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Magnet);
                taskId = 8;//磁铁
                break;
            case 4:
                SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Plane);
                taskId = 9;//飞行器
                break;
        }

        if (taskId != 0)
        {
            SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.useProp, taskId);
       
        }
    }
    #endregion

    #region  教学屏蔽
    public void SetTeachPause(GameTeachType type)
    {
        // All four arrows are hidden first, so only the requested one shows; a times value of -1
        // loops its animation until hidden.
        SetTeachResume();
        switch (type)
        {
            case GameTeachType.Up:
                _fui.m_Com_shang.visible = true;
                _fui.m_Com_shang.t_12321321.Play(-1, 0, null);
                break;
            case GameTeachType.Down:
                _fui.m_Com_xia.visible = true;
                _fui.m_Com_xia.t_12321321.Play(-1, 0, null);
                break;
            case GameTeachType.Left:
                _fui.m_Com_zuo.visible = true;
                _fui.m_Com_zuo.t_12321321.Play(-1, 0, null);
                break;
            case GameTeachType.Right:
                _fui.m_Com_you.visible = true;
                _fui.m_Com_you.t_12321321.Play(-1, 0, null);
                break;
        }
        
    }

    public void SetTeachResume()
    {

        _fui.m_Com_shang.visible = false;
        _fui.m_Com_xia.visible = false;
        _fui.m_Com_zuo.visible = false;
        _fui.m_Com_you.visible = false;
    }
    #endregion

    #region set/get
    /// <summary>
    /// Loads the game package, creates the view under GRoot and attaches this component to the
    /// view's GameObject; SetWindow then stores the view and initializes pools.
    /// </summary>
    static public FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");

        var uiView = global::game.UI_GameUI.CreateInstance();
        GRoot.inst.AddChild(uiView);
        FUIWindow_GameUIVO window = uiView.displayObject.gameObject.AddComponent<FUIWindow_GameUIVO>();

        window.SetWindow(uiView);
        return window;
    }

    public override void SetWindow(GComponent window)
    {

        base.SetWindow(window);
        // _fui must be set before OnInitWindow, which reads it.
        _fui = (global::game.UI_GameUI)window;

        OnInitWindow();
    }

    #endregion


}
