// 文件功能描述 : 玩家存档管理类

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the player's saved records. Each group is kept as JSON by BXSaveUtil under its own key
/// (persistentDataPath/rms/KEY.rms) and read back in Awake; heroes, homes and ads missing from the
/// save are made on first request from the config defaults.
/// </summary>
public class UserDataManager : SingletonManagerBase<UserDataManager>
{
    /// 蛋和宝箱队列上限（开蛋界面 1 个大格 + 3 个小格）
    public const int EGG_MAX = 4;

    /// <summary>
    /// Each key names its own save slot for BXSaveUtil; renaming a key makes the old data
    /// unreachable, and Load then falls back to a fresh default for that group.
    /// </summary>
    private const string KEY_USER = "s_user";
    private const string KEY_CURRENCY = "s_currency";
    private const string KEY_SETTING = "s_setting";
    private const string KEY_PLAYER = "s_player";
    private const string KEY_HOME = "s_home";
    private const string KEY_TASK = "s_task";
    private const string KEY_TEACH = "s_teach";
    private const string KEY_AD = "s_ad";
    private const string KEY_BOX = "s_box";

    private SUser _user;
    /// 下标为货币id
    private List<long> _currencys;
    /// 下标为SettingType
    private List<int> _settings;
    private List<SPlayer> _players;
    private List<SHome> _homes;
    private STask _task;
    private STeach _teach;
    private List<SAD> _ads;
    private SBox _box;

    protected override void Awake()
    {
        base.Awake();
        // The fields stay null until Load runs here, so calling any getter before Awake throws
        // NullReferenceException.
        Load();
    }

    private void Load()
    {
        _user = BXSaveUtil.Load<SUser>(KEY_USER) ?? new SUser();
        _currencys = BXSaveUtil.Load<List<long>>(KEY_CURRENCY) ?? new List<long>();
        // Settings are not coalesced like the others because a missing save must also switch music
        // and sound on; those defaults exist only in memory until SoleSaveGameSetting or Save
        // writes them.
        _settings = BXSaveUtil.Load<List<int>>(KEY_SETTING);
        if (_settings == null)
        {
            //首次进入 音乐音效默认开启
            _settings = new List<int>();
            SetGameSetting(SettingType.music, 1);
            SetGameSetting(SettingType.sound, 1);
        }
        _players = BXSaveUtil.Load<List<SPlayer>>(KEY_PLAYER) ?? new List<SPlayer>();
        _homes = BXSaveUtil.Load<List<SHome>>(KEY_HOME) ?? new List<SHome>();
        _task = BXSaveUtil.Load<STask>(KEY_TASK) ?? new STask();
        _teach = BXSaveUtil.Load<STeach>(KEY_TEACH) ?? new STeach();
        _ads = BXSaveUtil.Load<List<SAD>>(KEY_AD) ?? new List<SAD>();
        _box = BXSaveUtil.Load<SBox>(KEY_BOX) ?? new SBox();
    }

    #region 用户

    public SUser GetUser()
    {
        // A value of 0 means nothing is selected yet; the ids filled in from the config are not
        // saved here, only on the next SoleSaveUser.
        if (_user.selectHeroId == 0)
            _user.selectHeroId = DefPlayerId();
        if (_user.selectHomeId == 0)
            _user.selectHomeId = FirstHomeId();
        return _user;
    }

    /// <summary>
    /// The selected home when it is unlocked, otherwise the first home.
    /// </summary>
    public int DefHomeId
    {
        get
        {
            int id = GetUser().selectHomeId;
            // GetHome creates a missing record, locked unless it is the first home, so reading
            // this property can grow _homes.
            return GetHome(id).isLock ? FirstHomeId() : id;
        }
    }

    /// <summary>
    /// 每日减少一次礼包次数
    /// </summary>
    public void ReduceGift()
    {
        // The count never drops below zero, and the user record is written only when it actually
        // changed.
        if (_user.giftCount > 0)
        {
            _user.giftCount--;
            SoleSaveUser();
        }
    }

    #endregion

    #region 货币

    public long GetCurrency(Currency type)
    {
        int id = (int)type;
        // An id beyond the end of the list reads as 0 and adds nothing; for example, with three
        // entries, id 5 gives 0.
        return id < _currencys.Count ? _currencys[id] : 0;
    }

    public void AddCurrency(Currency type, long count, bool isSave = true)
    {
        int id = (int)type;
        // Pads with zeros up to id: for an empty list and id 2, three zeros are added and then
        // count is added to index 2. count may be negative, which is how SubCurrency takes.
        while (_currencys.Count <= id)
            _currencys.Add(0);
        _currencys[id] += count;
        // The refresh is posted on every change, even when isSave is false.
        NotificationCenter.DefaultCenter().PostNotification(NotifName.UI_REFRESH_CURRENCY);
        if (isSave)
            SoleSaveCurrency();
    }

    /// <summary>
    /// Takes count of the currency; returns false and takes nothing when less is held.
    /// </summary>
    public bool SubCurrency(Currency type, long count, bool isSave = true)
    {
        // For example, holding 5 and taking 7 returns false and changes nothing; taking 5 leaves
        // 0.
        if (GetCurrency(type) < count)
            return false;
        AddCurrency(type, -count, isSave);
        return true;
    }

    /// <summary>
    /// Queues a box or egg and counts it in its currency; returns false when the queue is full.
    /// </summary>
    public bool AddBoxCurrency(Currency type)
    {
        // The queue lives in SUser while the currency is added without saving; SaveEgg writes both
        // records together.
        if (_user.addEggSort.Count >= EGG_MAX)
            return false;
        _user.addEggSort.Add((int)type);
        AddCurrency(type, 1, false);
        return true;
    }

    /// <summary>
    /// Takes the oldest queued box or egg out of the queue and its currency.
    /// </summary>
    public void RemoveFirstBoxCurrency()
    {
        if (_user.addEggSort.Count == 0)
            return;
        Currency type = (Currency)_user.addEggSort[0];
        _user.addEggSort.RemoveAt(0);
        // The entry is removed even if the currency is already below 1, in which case SubCurrency
        // takes nothing; nothing is saved here.
        SubCurrency(type, 1, false);
    }

    /// <summary>
    /// A new list of the queued boxes and eggs, oldest first.
    /// </summary>
    public List<Currency> GetEggList()
    {
        List<Currency> list = new List<Currency>();
        foreach (int id in _user.addEggSort)
            list.Add((Currency)id);
        return list;
    }

    public SBox GetBox()
    {
        return _box;
    }

    #endregion

    #region 设置

    public int GetGameSetting(SettingType type, int def = 0)
    {
        int index = (int)type;
        // def applies only past the end of the list; a padded index holds 0, so after setting
        // index 4 on a list of two entries, GetGameSetting for index 3 with def 1 returns 0.
        return index < _settings.Count ? _settings[index] : def;
    }

    public void SetGameSetting(SettingType type, int value)
    {
        int index = (int)type;
        while (_settings.Count <= index)
            _settings.Add(0);
        // Nothing is written here; call SoleSaveGameSetting to keep the change.
        _settings[index] = value;
    }

    #endregion

    #region 角色 家园

    public SPlayer GetPlayer(int id)
    {
        // A record made here is added to _players but is written only by SavePlayerUpgrade or
        // Save, since SoleSavePlayer is private.
        SPlayer player = _players.Find(p => p.id == id);
        if (player == null)
        {
            PlayerInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(id);
            player = new SPlayer();
            player.id = id;
            //只有默认角色初始解锁
            player.isLock = id != DefPlayerId();
            // Without a config row the levels keep SPlayer's own defaults.
            if (inf != null)
            {
                player.doubleGoldLv = inf.defDoubleLevel;
                player.helmetLv = inf.defHelmetLevel;
                player.magnetLv = inf.defMagnetLevel;
                player.planeLv = inf.defPlaneLevel;
            }
            _players.Add(player);
        }
        return player;
    }

    public SHome GetHome(int id)
    {
        SHome home = _homes.Find(h => h.id == id);
        if (home == null)
        {
            home = new SHome();
            home.id = id;
            //只有第一个家园初始解锁
            home.isLock = id != FirstHomeId();
            _homes.Add(home);
        }
        return home;
    }

    /// A building starts at level 1: the first of its upgrade rows is the building that stands.
    public int GetHomeEntryLevel(SHome home, int typeId)
    {
        // typeId is 1-based: typeId 3 reads entryLevels[2], and a list shorter than typeId means
        // level 1. typeId 0 or below indexes -1 and throws ArgumentOutOfRangeException.
        return typeId <= home.entryLevels.Count ? home.entryLevels[typeId - 1] : 1;
    }

    public void SetHomeData(int homeId, int typeId, int level)
    {
        SHome home = GetHome(homeId);
        // Padding with 1 makes unset buildings store the same level that GetHomeEntryLevel reports
        // for them; for an empty list and typeId 3, three 1s are added and index 2 is set.
        while (home.entryLevels.Count < typeId)
            home.entryLevels.Add(1);
        home.entryLevels[typeId - 1] = level;
    }

    /// 配置表中的第一个角色
    private int DefPlayerId()
    {
        // Takes the first value the dictionary yields; gives 0 when the table is empty.
        foreach (PlayerInfoPO po in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>().Values)
            return po.id;
        return 0;
    }

    /// 配置表中的第一个主场景家园
    private int FirstHomeId()
    {
        foreach (HomeInfoPO po in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeInfoPO>().Values)
        {
            // Only homes of type 1 qualify; 0 when none do.
            if (po.type == 1)
                return po.id;
        }
        return 0;
    }

    #endregion

    #region 任务 引导 广告

    public STask GetCurTask()
    {
        return _task;
    }

    public STeach GetTeach()
    {
        return _teach;
    }

    public SAD GetAD(int id)
    {
        // Creates the record on first request like GetHome, without saving it.
        SAD ad = _ads.Find(a => a.id == id);
        if (ad == null)
        {
            ad = new SAD();
            ad.id = id;
            _ads.Add(ad);
        }
        return ad;
    }

    #endregion

    #region 存储

    public void SoleSaveUser()
    {
        BXSaveUtil.Save(KEY_USER, _user);
    }

    public void SoleSaveCurrency()
    {
        BXSaveUtil.Save(KEY_CURRENCY, _currencys);
    }

    public void SoleSaveGameSetting()
    {
        BXSaveUtil.Save(KEY_SETTING, _settings);
    }

    private void SoleSavePlayer()
    {
        BXSaveUtil.Save(KEY_PLAYER, _players);
    }

    public void SoleSaveHome()
    {
        BXSaveUtil.Save(KEY_HOME, _homes);
    }

    public void SoleSaveTask()
    {
        BXSaveUtil.Save(KEY_TASK, _task);
    }

    public void SoleSaveTeach()
    {
        BXSaveUtil.Save(KEY_TEACH, _teach);
    }

    public void SoleSaveAd()
    {
        BXSaveUtil.Save(KEY_AD, _ads);
    }

    public void SoleSaveBox()
    {
        BXSaveUtil.Save(KEY_BOX, _box);
    }

    /// 开蛋：宝箱计时、蛋队列和货币
    public void SaveEgg()
    {
        // Each of these helpers writes the records that one action changes; data kept only in
        // memory is lost if the matching save is skipped.
        SoleSaveBox();
        SoleSaveUser();
        SoleSaveCurrency();
    }

    /// 角色解锁或升级：角色和消耗的货币
    public void SavePlayerUpgrade()
    {
        SoleSavePlayer();
        SoleSaveCurrency();
    }

    /// 家园升级：等级、分数倍数和消耗的货币
    public void SaveHomeUpgrade()
    {
        SoleSaveHome();
        SoleSaveUser();
        SoleSaveCurrency();
    }

    /// 内购发奖后
    public void SaveShoping()
    {
        // Writes everything without posting the refresh, since AddCurrency has already posted it
        // for each change.
        Save(false);
    }

    /// 结算：最高分、蛋队列和本局获得的货币
    public void SaveGameResult()
    {
        SoleSaveUser();
        SoleSaveCurrency();
    }

    /// <summary>
    /// Writes every record; isNotify also tells the currency bars to refresh.
    /// </summary>
    public void Save(bool isNotify)
    {
        SoleSaveUser();
        SoleSaveCurrency();
        SoleSaveGameSetting();
        SoleSavePlayer();
        SoleSaveHome();
        SoleSaveTask();
        SoleSaveTeach();
        SoleSaveAd();
        SoleSaveBox();
        if (isNotify)
            NotificationCenter.DefaultCenter().PostNotification(NotifName.UI_REFRESH_CURRENCY);
    }

    #endregion
}
