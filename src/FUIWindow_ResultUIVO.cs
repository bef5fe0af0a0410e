/*
 * Drives the end-of-run result screen. ReStart resets the score panel and starts a coroutine that
 * spawns a UI hero and counts score and gold up from zero. The same coroutine then copies the
 * run's currency to the user and saves the result. ReStart also reports the run's difficulty,
 * score and currencies to statistics, and shows the double-gold button only while the matching
 * rewarded ad reports ready. Five buttons are wired once on awake to the home, replay, chest,
 * upgrade and ad-reward handlers. The hero controller and its GoWrapper are held in fields set by
 * CreateUIPlayer and released in DisposeWindow.
 */
using com.veltatia.component;
using com.veltatia.framework.manager;
using DG.Tweening;
using FairyGUI;
using game;
using System.Collections;

public class FUIWindow_ResultUIVO : FUIWindowBase
{
    /// <summary>
    /// UI hero spawned by CreateUIPlayer; DisposeWindow returns it to PlayerManager and nulls the
    /// field, so a later dispose skips it.
    /// </summary>
    private UIPlayerController controller;
    /// <summary>
    /// Hosts the hero's GameObject inside the m_role graph; DisposeWindow clears its wrapTarget
    /// before the controller is released.
    /// </summary>
    private GoWrapper wrapper;

    protected UI_ResultUI _fui;

    /// <summary>
    /// Handlers are registered once; they read global state when clicked, so they need no per-run
    /// setup.
    /// </summary>
    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_guanbi, new CustomEventDelegate(this.GotoHome));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_kaishi, new CustomEventDelegate(this.ResetRunGame));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_baoxianxiang, new CustomEventDelegate(this.OpenBaoxiang));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_qianghua, new CustomEventDelegate(this.OpenQianghua));
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_jiayou, new CustomEventDelegate(this.Jiayou));
    }

    public override void ReAwake()
    {
    }

    /// <summary>
    /// Called from SetWindow, so the panel already shows a zero score before the first ReStart.
    /// </summary>
    private void OnInitWindow()
    {
        this.Init();
    }

    private void Init()
    {
        this._fui.m_defen.ShowTophyIcon(false);
        // The multiplier comes from the saved user, not the run; the score is set to 0 so
        // CreatePlay's tween starts from a matching display.
        int curMul = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple;
        int defen = 0;
        this._fui.m_defen.SetScoreMultiple(curMul);
        this._fui.m_defen.SetScore(defen);
        this._fui.m_shuliang_icon.m_Text.text = "+0";
    }

    /// <summary>
    /// Replaces both fields with a new default hero and wrapper, and starts the win animation with
    /// loop set to false.
    /// </summary>
    public void CreateUIPlayer()
    {
        this.controller = SingletonManagerBase<PlayerManager>.GetInstance().UICreateDefPlayer();
        this.controller.SetAniActionName("hero_win", false);
        this.wrapper = new GoWrapper(this.controller.gameObject);
        this._fui.m_renwu.m_role.SetNativeObject(this.wrapper);
    }

    private IEnumerator CreatePlay()
    {
        // Yielding a plain value makes Unity resume the coroutine on the next frame, so ReStart's
        // Init and other setup run before the hero is created.
        yield return 3;
        this.CreateUIPlayer();
        if (this.controller != null)
        {
            this.controller.SetAniActionName("hero_win", false);
        }
        // Both counters run over the same 0.6 seconds with InQuad easing, e.g. a score of 1200
        // rises slowly at first and reaches exactly 1200 at the end.
        float time = 0.6f;
        // The getter always returns 0, so the tween starts from zero; the setter pushes each
        // intermediate long to the score widget.
        DOTween.To(delegate
        {
            return 0L;
        }, delegate (long r)
        {
            this._fui.m_defen.SetScore(r);
        }, SingletonManagerBase<GameManager>.GetInstance().CurGameScore, time).SetEase(Ease.InQuad);
        DOTween.To(delegate
        {
            return 0L;
        }, delegate (long r)
        {
            this._fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r);
        }, SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold), time).SetEase(Ease.InQuad);
        this.RefreshBtnHint();
        // The run's gold is copied to the user and saved one frame after the tweens start, without
        // waiting for them to finish.
        yield return 3;

        SingletonManagerBase<GameManager>.GetInstance().CopyGameCurrencyToUser();
        SingletonManagerBase<UserDataManager>.GetInstance().SaveGameResult();
    }

    public override void ReStart()
    {
        // The coroutine's first statement yields, so nothing in it runs yet; Init below resets the
        // panel before any tween writes to it.
        base.StartCoroutine(this.CreatePlay());
        this.Init();
        SingletonManagerBase<TeachManager>.GetInstance().ReStartResultUI(this);
        // The double-gold button shows only while the double reward ad is ready.
        this._fui.m_Btn_jiayou.visible = false;
        // Visibility is decided in the callback, which may run after ReStart returns.
        SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.double_reward, delegate (bool isOpen)
        {
            this._fui.m_Btn_jiayou.visible = isOpen;
        });

        AudioManager.PlaySound(SoundId.good_grades2);
        AudioManager.PlayBGM(SoundId.home_bgm);

        SingletonManagerBase<ADManager>.GetInstance().DestroyBannerAd();
        // Every value is sent as a string: score and currencies are the run totals from
        // GameManager, count is TIndex from the terrain manager.
        var dic = new System.Collections.Generic.Dictionary<string, string>();
        dic.Add("difficulty", "" + SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty);
        dic.Add("score", SingletonManagerBase<GameManager>.GetInstance().CurGameScore + "");
        dic.Add("count", SingletonManagerBase<TerrainManagerV3>.GetInstance().TIndex + "");
        dic.Add("gold", "" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold));
        dic.Add("diamond", "" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Diamond));
        dic.Add("firecracker", "" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Firecracker));

        // The level key is the id of OriginalHomeInf converted to a string.
        BXStatisticsManage.Instance.FinishLevel(SingletonManagerBase<TerrainManagerV3>.GetInstance().OriginalHomeInf().id + "", dic);

        Global.StatisticsGoldNum((int)SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold));
        Global.StatisticsDiffWhenOver(Constant.Select_HomeId, SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty);
    }

    /// <summary>
    /// The wrapper target is cleared first so the UI graph no longer holds the hero, then the
    /// controller goes back to PlayerManager; button selections are hidden before the base dispose.
    /// </summary>
    public override void DisposeWindow()
    {
        if (this.wrapper != null)
        {
            this.wrapper.wrapTarget = null;
        }
        if (this.controller != null)
        {
            SingletonManagerBase<PlayerManager>.GetInstance().UIPlayerRelease(this.controller);
            this.controller = null;
        }
        this._fui.m_Btn_qianghua.HideSelect();
        this._fui.m_Btn_baoxianxiang.HideSelect();
        base.DisposeWindow();
    }

    /// <summary>
    /// Each hint starts from its Global check; if that is off, an ad-ready callback can turn it on.
    /// For the upgrade hint this happens only when the home isn't at max level, and for the chest
    /// hint only when the user's egg list isn't empty. SetHitAction runs right after, possibly
    /// before those callbacks arrive.
    /// </summary>
    private void RefreshBtnHint()
    {
        //home_upgrade
        this._fui.m_Btn_qianghua.m_hint.visible = Global.IsHomeUpgradeHint();
        this._fui.m_Btn_baoxianxiang.m_hint.visible = Global.IsTreasureChestHint();
        if (!this._fui.m_Btn_qianghua.m_hint.visible && !Global.IsHomeUpgradeMax())
        {
            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.home_upgrade, delegate (bool isOpen)
            {
                this._fui.m_Btn_qianghua.m_hint.visible = isOpen;
            });
        }
        if (!this._fui.m_Btn_baoxianxiang.m_hint.visible)
        {
            System.Collections.Generic.List<Currency> eggList = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
            if (eggList.Count != 0)
            {
                //free_open_egg
                SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, delegate (bool result)
                {
                    this._fui.m_Btn_baoxianxiang.m_hint.visible = result;
                });
            }
        }
        this._fui.m_Btn_qianghua.SetHitAction();
        this._fui.m_Btn_baoxianxiang.SetHitAction();
    }

    #region  双倍金币
    /// <summary>
    /// Tweens the label from the run's gold to twice that, e.g. 150 to 300, and adds the same 150
    /// to the user on top of what CreatePlay copied. Hiding the button afterwards grants the bonus
    /// once per showing.
    /// </summary>
    private void DoubleGold()
    {
        if (this.controller != null)
        {
            this.controller.SetAniActionName("hero_win", false);
        }
        float time = 0.6f;
        long def = SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold);
        long deb = def * 2L;
        DOTween.To(delegate
        {
            return def;
        }, delegate (long r)
        {
            this._fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r);
        }, deb, time).SetEase(Ease.InQuad);

        SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(Currency.Gold, def, false);
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
        this._fui.m_Btn_jiayou.visible = false;
    }

    #endregion

    /// <summary>
    /// All four navigation handlers act only while Constant.isReleaseShowTerrains is true;
    /// otherwise the click does nothing.
    /// </summary>
    private void GotoHome(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            // The flag is set before ResultToHome runs, so code reached from there can read it.
            Constant.isResultBackHome = true;
            GameManager.ResultToHome();
        }
    }

    private void ResetRunGame(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            // The result interface is disposed before the next run starts on the user's default
            // home.
            FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
            int homeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
            GameManager.MenuToGame(homeId);
        }
    }

    private void OpenBaoxiang(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            GameManager.ResultToTreasureChest();
        }
    }

    private void OpenQianghua(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            GameManager.ResultToHomeUpgrade();
        }
    }

    private void Jiayou(FUIEventCallBack callBack)
    {
        // Only result code 1 grants the double gold; any other result leaves the button visible.
        SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.double_reward, delegate (int result, string description)
        {
            if (result == 1)
            {
                this.DoubleGold();
            }
        });
    }

    /// <summary>
    /// Loads the UI/game package, builds the view, attaches this component to its GameObject and
    /// binds it; SetWindow runs Init straight away.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_ResultUI ui_ResultUI = UI_ResultUI.CreateInstance();
        GRoot.inst.AddChild(ui_ResultUI);
        FUIWindow_ResultUIVO fUIWindow_ResultUIVO = ui_ResultUI.displayObject.gameObject.AddComponent<FUIWindow_ResultUIVO>();
        fUIWindow_ResultUIVO.SetWindow(ui_ResultUI);
        return fUIWindow_ResultUIVO;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast assumes the component was built as UI_ResultUI, as CreateWindow does.
        this._fui = (UI_ResultUI)window;
        this.OnInitWindow();
    }
}
