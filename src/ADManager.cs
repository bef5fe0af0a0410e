/*
 * Decides whether an ad may be shown and plays it through BXAds, keeping per-ad and shared
 * cooldowns plus server-controlled switches. Create builds one AdProperty per ADInfoPO row and
 * loads the saved cooldown records, and the "bfu_wwwdata" notification then overwrites switches,
 * handler weights, play caps and odds from server parameters. Rewarded requests go through
 * GetReadyAwardAD, which checks the tutorial, the global gate, the per-ad switch and the per-ad
 * cooldown. Interstitial and banner requests go through GetReadyAD or the banner branch of
 * PlayVideo, which skip cooldowns and caps. Background audio is muted while a video plays and
 * restored in its completion callback.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary> 广告管理器 /// </summary>
public class ADManager : SingletonManagerBase<ADManager>
{
    /// <summary>
    /// Each value is cast to int and used as the key into the table built from ADInfoPO ids, so
    /// every member must equal a config id; result_to_home is 100, not the next number in sequence.
    /// </summary>
    public enum ADID
    {
        hero_upgrade = 1,           //角色升级
        home_upgrade = 2,           //家园升级
        double_reward = 3,          //奖励加倍
        game_revive = 4,            //游戏内角色复活
        result_to_home = 100,       //结算界面返回家园
        run_in_game = 5,            //游戏过程中广告
        first_to_home = 6,          //首次进入家园广告
        game_pause = 7,             //暂停游戏广告
        any_go_home = 8,            //返回主界面广告
        close_haohua_gift = 9,      //关闭豪华大礼包广告
        free_open_egg = 10          //免费开扭蛋
    }

    /// <summary>
    /// Create casts the config row's integer adType to this enum and stores it on AdProperty.
    /// </summary>
    public enum ADType
    {
        Video = 1,  //视频
        Banner = 2, //条幅
    }

    /// <summary>
    /// These are the server parameter names read in NotifBfuWWWData; a switch counts as on only
    /// when its value is exactly 1.
    /// </summary>
    public const string AD_ALL_SWITCH = "AD_ALL_SWITCH";                  //广告总开关
    public const string AD_GLOBAL_CD_TIME = "AD_GLOBAL_CD_TIME";          //观看广告公共CD
    public const string AD_HERO_UPGRADE_SWITCH = "AD_HERO_UPGRADE_SWITCH";//角色升级广告是否打开 
    public const string AD_HOME_UPGRADE_SWITCH = "AD_HOME_UPGRADE_SWITCH";//家园升级广告是否打开 
    public const string AD_DOUBLE_REWARD_SWITCH = "AD_DOUBLE_REWARD_SWITCH";//奖励加倍广告是否打开
    public const string AD_GAME_REVIVE_SWITCH = "AD_GAME_REVIVE_SWITCH";  //角色复活广告是否打开 
    public const string AD_RESULT_TO_HOME_SWITCH = "AD_RESULT_TO_HOME_SWITCH"; //结算界面返回    
    public const string AD_GAME_PAUSE_SWITCH = "AD_GAME_PAUSE_SWITCH";    //游戏中暂停广告    
    public const string AD_FIRST_IN_GAME_SWITCH = "AD_FIRST_IN_GAME_SWITCH";  //首次进入游戏    
    public const string AD_IN_RUN_SWITCH = "AD_IN_RUN_SWITCH";                //游戏进行中
    public const string AD_ANY_GO_HOME_SWITCH = "AD_ANY_GO_HOME_SWITCH";      //返回主界面广告 
    public const string AD_INTERSTITIAL_CHANCE = "AD_INTERSTITIAL_CHANCE";    //穿插开关权重
    public const string AD_CLOSE_HAOHUA_SWITCH = "AD_CLOSE_HAOHUA_SWITCH";    //豪华大礼包关闭触发几率
    public const string AD_OPEN_EGG_SWITCH = "AD_OPEN_EGG_SWITCH";    //免费开扭蛋

    /// <summary>
    /// Daily play caps per handler, passed to BXAds.SetADPlayMax under the names "Unity", "Vungle",
    /// "Applovin" and "Mintegral"; the Oppo cap goes to the handler named "bxOppoAd".
    /// </summary>
    public const string AD_VIDEO_COUNT_UNITY = "AD_VIDEO_COUNT_UNITY";    //Unity观看次数
    public const string AD_VIDEO_COUNT_VUNGLE = "AD_VIDEO_COUNT_VUNGLE";  //Vungle观看次数
    public const string AD_VIDEO_COUNT_APPLOVIN = "AD_VIDEO_COUNT_APPLOVIN";      //Applovin观看次数

    public const string AD_VIDEO_COUNT_MINTEGRAL = "AD_VIDEO_COUNT_MINTEGRAL";      //Mintegral观看次数
    public const string AD_COUNT_OPPO = "AD_COUNT_OPPO";      //Oppo观看次数

    /// <summary>
    /// Read into _resultToHomeAdOdds and exposed read-only through ResultToHomeAdOdds; nothing in
    /// this class uses it for a decision.
    /// </summary>
    public const string AD_RESULT_TO_HOME_ODDS = "AD_RESULT_TO_HOME_ODDS";  //关卡结算弹出几率 

    /// <summary> 服务器控制广告权重配置 /// </summary>
    public const string AD_VIDEO_WEIGHT_UNITY = "AD_VIDEO_WEIGHT_UNITY";        //Unity权重
    public const string AD_VIDEO_WEIGHT_VUNGLE = "AD_VIDEO_WEIGHT_VUNGLE";      //Vungle权重
    public const string AD_VIDEO_WEIGHT_APPLOVIN = "AD_VIDEO_WEIGHT_APPLOVIN";  //Applovin权重

    public const string AD_VIDEO_WEIGHT_MINTEGRAL = "AD_VIDEO_WEIGHT_MINTEGRAL";  //Mintegral权重



    /// <summary>
    /// Shared cooldown record loaded in Create under GLOBAL_ADPROPERTY; its cdTime is in the same
    /// milliseconds as BXDateUtil.CurrentMs, is checked by IsAdAllOpen, is pushed forward after
    /// each completed rewarded video and is zeroed on a new day.
    /// </summary>
    private SAD _globalSAD;
    /// <summary>
    /// Stays false until the server notification sets it, so IsAdAllOpen refuses every ad before
    /// that notification arrives.
    /// </summary>
    private bool _isAllSwitch;//总开关
    /// <summary>
    /// Minutes; -1 means no server value has been applied, and PlayAwardVideo then falls back to
    /// the ad's own addGlobalCdTime.
    /// </summary>
    private int _global_cd_interval = -1;//全局冷却时间

    /// <summary>
    /// Set only when PlayAdStartOffSound actually muted audio, so PlayAdEndOnSound restores audio
    /// only after a mute it made itself.
    /// </summary>
    private bool isChangeBGMOn;

    /// <summary>
    /// Percent threshold for the any_go_home roll in PlayVideo; it is 60 until the server value
    /// replaces it.
    /// </summary>
    private int adAnyGoHomeChance = 60;

    ///解闭广告配置
    private class AdProperty
    {
        /// <summary>
        /// Starts true in Create for every ad and is then set from the matching server switch.
        /// </summary>
        public bool isOpen;
        public int id;
        /// <summary>
        /// Persisted per-ad record; cdTime is the ms moment the ad becomes available again and
        /// cdIndex counts rewarded views since the daily reset.
        /// </summary>
        public SAD sad;
        /// <summary>
        /// Minutes of cooldown after each rewarded view, indexed by sad.cdIndex; once the index
        /// reaches the end of the list, the last entry repeats.
        /// </summary>
        public List<int> cdTimeMinute;
        public ADType adType;
        public ADInfoPO inf;
    }

    /// <summary>
    /// Keyed by ADInfoPO id and filled only in Create, so Create must run just once: Dictionary.Add
    /// throws on a key that is already present.
    /// </summary>
    private Dictionary<int, AdProperty> _adPropertys = new Dictionary<int, AdProperty>();



    protected override void Awake()
    {
        base.Awake();
        // Subscribing here lets the server parameters be applied whenever "bfu_wwwdata" is posted,
        // independent of when Create runs.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBfuWWWData, "bfu_wwwdata");
    }

    public void Create()
    {
        // Every config row becomes an open AdProperty that shares its saved SAD record; this must
        // happen before NotifBfuWWWData, which looks up and dereferences these entries.
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<ADInfoPO>();
        foreach (ADInfoPO po in dic.Values)
        {
            SAD sad = SingletonManagerBase<UserDataManager>.GetInstance().GetAD(po.id);
            AdProperty property = new AdProperty();
            property.id = po.id;
            property.isOpen = true;
            property.sad = sad;
            property.cdTimeMinute = po.cdTimes;
            property.adType = (ADType)po.adType;
            property.inf = po;
            _adPropertys.Add(po.id, property);
        }
        // The shared record is fetched after the per-ad ones, and RefreshAd then performs the
        // daily reset if a new day has begun.
        _globalSAD = SingletonManagerBase<UserDataManager>.GetInstance().GetAD(GLOBAL_ADPROPERTY);
        RefreshAd();
    }

    /// <summary> 每日重置广告 /// </summary>
    public void RefreshAd()
    {
        // Acts only when GameManager.isNextDate is set. It zeroes the global cdTime and each ad's
        // cdIndex and cdTime, fetched again through UserDataManager.GetAD, so every cooldown
        // schedule restarts at its first entry. It also resets the five handlers' play counts and
        // saves once.
        if (GameManager.isNextDate)
        {
            Debug.Log("new Day RefreshAd");
            _globalSAD.cdTime = 0;
            foreach (AdProperty property in _adPropertys.Values)
            {
                SingletonManagerBase<UserDataManager>.GetInstance().GetAD(property.id).cdIndex = 0;
                SingletonManagerBase<UserDataManager>.GetInstance().GetAD(property.id).cdTime = 0;
            }
            int count = 0;
            BXAds.Instance.SetAdPlayCount("Unity", count);
            BXAds.Instance.SetAdPlayCount("Vungle", count);
            BXAds.Instance.SetAdPlayCount("Applovin", count);
            BXAds.Instance.SetAdPlayCount("Mintegral", count);
            BXAds.Instance.SetAdPlayCount("bxOppoAd", 0);
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveAd();
        }
    }


    /// <summary>
    /// Id under which UserDataManager stores the shared cooldown record, kept apart from the per-ad
    /// config ids.
    /// </summary>
    public const int GLOBAL_ADPROPERTY = 10001;
    /// <summary>
    /// Applies all server parameters in one pass: the master switch, the global cooldown, the
    /// result odds, handler weights, play caps, each per-ad switch and the any_go_home chance. Each
    /// switch compares with 1, so 0 or any other value turns that ad off. GetADProperty returns
    /// null for an id with no config row, so every listed ADID needs a row before this runs.
    /// </summary>
    private void NotifBfuWWWData(Notification notif)
    {
        var all = JALSAVIO.GetOLIntParameter(AD_ALL_SWITCH);
        _isAllSwitch = all == 1;

        Debug.Log("广告总开关:" + _isAllSwitch);


        _global_cd_interval = JALSAVIO.GetOLIntParameter(AD_GLOBAL_CD_TIME);
        Debug.Log("公共广告CD:" + _global_cd_interval + "分钟");

        _resultToHomeAdOdds = JALSAVIO.GetOLIntParameter(AD_RESULT_TO_HOME_ODDS);

        Debug.Log("结算到家园弹出广告几率:" + _resultToHomeAdOdds);

        #region 欢乐是弹出广告Channel 权重设置
        // Weights are handed to BXAds, which chooses between handlers; how they are combined is
        // decided there.
        var weightAD = JALSAVIO.GetOLIntParameter(AD_VIDEO_WEIGHT_UNITY);  //Unity权重设置
        BXAds.Instance.SetHandlerWeight("Unity", weightAD);

        weightAD = JALSAVIO.GetOLIntParameter(AD_VIDEO_WEIGHT_VUNGLE);  //Vungle权重设置
        BXAds.Instance.SetHandlerWeight("Vungle", weightAD);

        weightAD = JALSAVIO.GetOLIntParameter(AD_VIDEO_WEIGHT_APPLOVIN);  //Applovin权重设置
        BXAds.Instance.SetHandlerWeight("Applovin", weightAD);

        weightAD = JALSAVIO.GetOLIntParameter(AD_VIDEO_WEIGHT_MINTEGRAL);  //Mintegral权重设置
        BXAds.Instance.SetHandlerWeight("Mintegral", weightAD);

        #endregion


        #region Channel ADCount 广告展示总次数 
        // These caps pair with IsAdAllOpen's IsVideoCountMax check and with RefreshAd, which
        // zeroes the counts on a new day.
        var adPlayMax = JALSAVIO.GetOLIntParameter(AD_VIDEO_COUNT_UNITY);  //Unity调用量
        BXAds.Instance.SetADPlayMax("Unity", adPlayMax);

        adPlayMax = JALSAVIO.GetOLIntParameter(AD_VIDEO_COUNT_VUNGLE);   //Vungle调用量
        BXAds.Instance.SetADPlayMax("Vungle", adPlayMax);

        adPlayMax = JALSAVIO.GetOLIntParameter(AD_VIDEO_COUNT_APPLOVIN);  //Applovin调用量
        BXAds.Instance.SetADPlayMax("Applovin", adPlayMax);
        adPlayMax = JALSAVIO.GetOLIntParameter(AD_VIDEO_COUNT_MINTEGRAL);
        BXAds.Instance.SetADPlayMax("Mintegral", adPlayMax);

        adPlayMax = JALSAVIO.GetOLIntParameter(AD_COUNT_OPPO);
        BXAds.Instance.SetADPlayMax("bxOppoAd", adPlayMax);

        #endregion

        all = JALSAVIO.GetOLIntParameter(AD_HERO_UPGRADE_SWITCH);
        AdProperty property = GetADProperty(ADID.hero_upgrade);
        property.isOpen = (all == 1);
        Debug.Log("角色升级广告开关:" + property.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_HOME_UPGRADE_SWITCH);
        AdProperty property_homeUp = GetADProperty(ADID.home_upgrade);
        property_homeUp.isOpen = (all == 1);
        Debug.Log("家园升级广告开关:" + property_homeUp.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_DOUBLE_REWARD_SWITCH);
        AdProperty property_double = GetADProperty(ADID.double_reward);
        property_double.isOpen = (all == 1);
        Debug.Log("双倍奖励广告开关:" + property_double.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_GAME_REVIVE_SWITCH);
        AdProperty property_revive = GetADProperty(ADID.game_revive);
        property_revive.isOpen = (all == 1);
        Debug.Log("角色复活广告开关:" + property_revive.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_RESULT_TO_HOME_SWITCH);
        AdProperty property_result_tohome = GetADProperty(ADID.result_to_home);
        property_result_tohome.isOpen = (all == 1);
        Debug.Log("结算界面关闭广告开关:" + property_result_tohome.isOpen);


        all = JALSAVIO.GetOLIntParameter(AD_FIRST_IN_GAME_SWITCH);
        AdProperty property_first_tohome = GetADProperty(ADID.first_to_home);
        property_first_tohome.isOpen = (all == 1);
        Debug.Log("首次进入游戏开平广告开关:" + property_first_tohome.isOpen);


        all = JALSAVIO.GetOLIntParameter(AD_GAME_PAUSE_SWITCH);
        AdProperty property_game_pause = GetADProperty(ADID.game_pause);
        property_game_pause.isOpen = (all == 1);
        Debug.Log("暂停游戏广告开关:" + property_game_pause.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_IN_RUN_SWITCH);
        AdProperty property_run_info_game = GetADProperty(ADID.run_in_game);
        property_run_info_game.isOpen = (all == 1);
        Debug.Log("游戏进行中广告开关:" + property_run_info_game.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_ANY_GO_HOME_SWITCH);
        AdProperty property_any_go_home = GetADProperty(ADID.any_go_home);
        property_any_go_home.isOpen = (all == 1);
        Debug.Log("返回主界面:" + property_any_go_home.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_CLOSE_HAOHUA_SWITCH);
        // This looks up ADID.close_haohua_gift, so this switch sets only the close-gift ad.
        AdProperty property_close_haohua_gift = GetADProperty(ADID.close_haohua_gift);
        property_close_haohua_gift.isOpen = (all == 1);
        Debug.Log("关闭豪华大礼包:" + property_close_haohua_gift.isOpen);

        all = JALSAVIO.GetOLIntParameter(AD_OPEN_EGG_SWITCH);
        // This targets free_open_egg, so this last switch decides whether the free-egg ad is open.
        AdProperty property_open_egg = GetADProperty(ADID.free_open_egg);
        property_open_egg.isOpen = (all == 1);
        Debug.Log("免费开扭蛋:" + property_open_egg.isOpen);

        // This parameter is stored as the any_go_home roll threshold used by PlayVideo.
        adAnyGoHomeChance = JALSAVIO.GetOLIntParameter(AD_INTERSTITIAL_CHANCE);
    }


    /// <summary> 广告总开关 /// </summary>
    /// <param name="isForce">广告无cd时间</param>
    /// <returns></returns>
    private bool IsAdAllOpen(bool isForce = false)
    {
        // Checks run in a fixed order: master switch, global cooldown, network, play cap. isForce
        // skips only the cooldown and the cap, so a forced request is still refused when the
        // switch is off or the device is offline.
        if (!_isAllSwitch)
        {
            Debug.Log("广告未开启");
            return false;
        }

        // Example: cdTime 500000 and now 320000 give +180000, which is positive, so the global
        // cooldown is still running; a cdTime of 0 after the daily reset always passes.
        bool globalCdOk = _globalSAD.cdTime - BXDateUtil.CurrentMs() > 0 ? false : true;
        if (!isForce && !globalCdOk)
        {
            Debug.Log("广告总CD未完成:" + (_globalSAD.cdTime - BXDateUtil.CurrentMs()) + "|" + _globalSAD.cdTime + "|" + BXDateUtil.CurrentMs());
            return false;
        }

        // Uses Unity's reachability flag, which reports only whether a network is available and
        // not whether the ad servers respond.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("无网络");
            return false;
        }

        if (!isForce && BXAds.Instance.IsVideoCountMax())
        {
            Debug.Log("广告次数用完");
            return false;
        }

        return true;
    }


    /// <summary> 获取广告配置 /// </summary>
    private AdProperty GetADProperty(ADID id)
    {
        // Returns null when no config row exists for the id; callers read isOpen directly.
        int value = (int)id;
        AdProperty property = null;
        _adPropertys.TryGetValue(value, out property);
        return property;
    }






    /// <summary> 是否有准备好的奖励广告 /// </summary>
    public void IsAwardADReady(ADID id, System.Action<bool> action)
    {
        // An empty handler name means no ad is ready, which is the same signal every refusal path
        // in GetReadyAwardAD sends.
        GetReadyAwardAD(id, delegate (string handlerName)
        {
            if (handlerName.Equals(string.Empty))
            {
                action.Invoke(false);
            }
            else
            {
                action.Invoke(true);
            }
        });
    }

    /// <summary> 准备插屏广告 /// </summary>
    /// <param name="id"></param>
    /// <param name="action"></param>
    public void GetReadyAD(ADID id, System.Action<string> action)
    {
        // Interstitial readiness: refused during the tutorial, by the forced global gate, or by
        // the per-ad switch. No per-ad cooldown is checked. Each refusal still invokes action with
        // an empty string, so the caller always gets a callback.
        if (TeachManager.IsTeach())
        {
            Debug.Log("teach Not ad " + id);
            action.Invoke(string.Empty);
            return;
        }

        if (!IsAdAllOpen(true))
        {
            Debug.Log("IsAdAllOpen " + id);
            action.Invoke(string.Empty);
            return;
        }
        AdProperty property = GetADProperty(id);
        if (!property.isOpen)
        {
            Debug.Log("AdProperty " + id);
            action.Invoke(string.Empty);
            return;
        }

        // The true flag, as opposed to false in GetReadyAwardAD, is passed so BXAds can tell this
        // is the non-rewarded kind of request.
        BXAds.Instance.GetReadyAD(action, true, GetADParam(id));
    }

    /// <summary> 关掉广告条幅 /// </summary>
    public void DestroyBannerAd()
    {
        BXAds.Instance.DestroyBanner();
    }


    /// <summary> 播放视频 /// </summary>
    public void PlayVideo(ADID id, System.Action<int, string> action)
    {
        // Banner ids never reach the video path, and action is not invoked on any exit of this
        // branch, whether a banner shows or not.
        if (id == ADID.run_in_game || id == ADID.first_to_home)
        {

            AdProperty property = GetADProperty(id);
            if (TeachManager.IsTeach() || !IsAdAllOpen(true) || !property.isOpen)
            {
                return;
            }
            BXAds.Instance.PlayBanner(GetADParam(id));
            return;
        }
        //返回主界面时，随机出现广告
        if (id == ADID.any_go_home)
        {
            // Random.Range with ints returns 0 to 99. With a chance of 60, rolls 61 to 99 skip the
            // ad, so it proceeds on 61 of 100 rolls. A skip returns without invoking action.
            if (Random.Range(0, 100) > adAnyGoHomeChance)
            {
                return;
            }
        }

        GetReadyAD(id, delegate (string handlerName)
        {
            string clickHandlerName = handlerName;
            Debug.Log("PlayerAwardVideo:" + handlerName);
            if (handlerName.Equals(string.Empty))
            {
                //如果没能播放剧情则直接跳过（所有需要不播放剧情的情形下，都不调用PlayVideo，而直接调用回调函数）
                action.Invoke(0, "没有准备好的广告");
            }
            else
            {
                // Audio is muted just before playback and restored inside the completion callback
                // before the result is forwarded and the statistics event is logged.
                PlayAdStartOffSound();
                BXAds.Instance.PlayVideo(clickHandlerName, delegate (int type, string desc)
                {
                    PlayAdEndOnSound();
                    action.Invoke(type, desc);
                    //广告统计
                    BXStatisticsManage.Instance.PlayAdEvent((int)id, type, desc);
                }, GetADParam(id));
            }
        });
    }

    /// <summary> 获得广告参数 /// </summary>
    private string GetADParam(ADID id)
    {
        // The ad's whole config row is serialized with LitJson and passed to BXAds as its
        // parameter string.
        ADInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ADInfoPO>((int)id);
        string str = JsonMapper.ToJson(po);
        return str;
    }


    /// <summary> 准备奖励广告 /// </summary>
    public void GetReadyAwardAD(ADID id, System.Action<string> action)
    {
        // Rewarded readiness is stricter than GetReadyAD: the global gate runs unforced, so the
        // shared cooldown and the play cap apply, and the per-ad cooldown is checked as well.
        if (TeachManager.IsTeach())
        {
            Debug.Log("teach Not ad " + id);
            action.Invoke(string.Empty);
            return;
        }
        if (!IsAdAllOpen(false))
        {
            action.Invoke(string.Empty);
            return;
        }

        AdProperty property = GetADProperty(id);
        if (!property.isOpen)
        {
            action.Invoke(string.Empty);
            return;
        }

        // Example: with sad.cdTime 0 the difference is negative, so the ad is ready; a cdTime
        // 300000 ms ahead of now blocks it for five more minutes.
        bool cdOK = property.sad.cdTime - BXDateUtil.CurrentMs() > 0 ? false : true;
        if (!cdOK)
        {
            Debug.Log("当前广告:" + id + "时间未到|" + (property.sad.cdTime - BXDateUtil.CurrentMs()));
            action.Invoke(string.Empty);
            return;
        }

        BXAds.Instance.GetReadyAD(action, false, GetADParam(id));
    }


    /// <summary> 播放奖励视频 /// </summary>
    public void PlayAwardVideo(ADID id, System.Action<int, string> action)
    {
        GetReadyAwardAD(id, delegate (string handlerName)
        {
            string clickHandlerName = handlerName;
            Debug.Log("PlayerAwardVideo:" + handlerName);
            if (handlerName.Equals(string.Empty))
            {
                //如果没能播放剧情则直接跳过（所有需要不播放剧情的情形下，都不调用PlayVideo，而直接调用回调函数）
                action.Invoke(0, "没有准备好的广告");
            }
            else
            {
                PlayAdStartOffSound();
                BXAds.Instance.PlayAwardVideo(clickHandlerName, delegate (int type, string desc)
                {
                    PlayAdEndOnSound();
                    Debug.Log("PlayerAwardVideo:");
                    // Only type 1 advances cooldowns. Example with cdTimeMinute [5,10,30]: at
                    // cdIndex 0 the cooldown is 5 minutes and cdIndex becomes 1, so cdTime becomes
                    // now plus 300000. At cdIndex 3 the index is past the end, so the last entry
                    // (30) is used and the index stops growing.
                    if (type == 1)
                    {
                        AdProperty property = GetADProperty(id);
                        int cdM = property.cdTimeMinute[property.cdTimeMinute.Count - 1];
                        if (property.sad.cdIndex < property.cdTimeMinute.Count)
                        {
                            cdM = property.cdTimeMinute[property.sad.cdIndex];
                            property.sad.cdIndex++;
                        }
                        property.sad.cdTime = BXDateUtil.CurrentMs() + cdM * 60000L;
                        // The shared cooldown uses the server minutes when present, otherwise the
                        // ad's addGlobalCdTime. For example, 3 minutes sets the global cdTime to
                        // now plus 180000, and the records are saved before the caller is told.
                        cdM = _global_cd_interval;
                        if (_global_cd_interval == -1)
                        {
                            cdM = property.inf.addGlobalCdTime;
                        }
                        _globalSAD.cdTime = BXDateUtil.CurrentMs() + cdM * 60000L;
                        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveAd();
                    }
                    // The caller receives every result type, not just completions, after any
                    // cooldown update has been saved.
                    action.Invoke(type, desc);
                    //广告统计
                    BXStatisticsManage.Instance.PlayAdEvent((int)id, type, desc);
                }, GetADParam(id));
            }
        });
    }
    /// <summary> 关闭背景音乐 /// </summary>
    public void PlayAdStartOffSound()
    {
        // Acts only when background music is on. It turns off both music and sound effects and
        // notifies listeners through "audio_update_off". If music was already off, nothing changes
        // and the later restore does nothing.
        if (Constant.IsBGMOn)
        {
            isChangeBGMOn = true;
            Constant.IsBGMOn = false;
            Constant.IsSoundOn = false;
            NotificationCenter.DefaultCenter().PostNotification("audio_update_off");
        }
    }

    /// <summary> 恢复背景音乐 /// </summary>
    public void PlayAdEndOnSound()
    {
        // Sets both the music and the sound flags back to true and posts the same
        // "audio_update_off" notification, so listeners re-read both flags.
        if (isChangeBGMOn)
        {
            isChangeBGMOn = false;
            Constant.IsBGMOn = true;
            Constant.IsSoundOn = true;
            NotificationCenter.DefaultCenter().PostNotification("audio_update_off");
        }
    }

    /// <summary>
    /// Holds 100 until the server notification overwrites it.
    /// </summary>
    private int _resultToHomeAdOdds = 100;
    public int ResultToHomeAdOdds
    {
        get
        {
            return _resultToHomeAdOdds;
        }
    }
}
