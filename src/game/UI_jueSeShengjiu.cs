/*
 * Row component for one upgradeable prop of a player. SetPlayerEntry stores a PlayerInfoPO and an
 * index, looks up the PropValueInfoPO for entityType = index + 1, sets the icon and name, and
 * calls UpdateEnitryLevel. UpdateEnitryLevel redraws the level bars from the SPlayer's current and
 * maximum level. It then shows either the check mark at max level or the cost button with the
 * owned currency amount, and colors that button. Upgrade only raises the matching level field on
 * the SPlayer; it does not redraw the row.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using yy;

namespace game
{
    public class UI_jueSeShengjiu : GComponent
{
    public const string URL = "ui://8y1sjbkpxzq935";
    public @global.UI_BJ_icon m_icon;
    public GTextField m_Text_yongyoushuliang;
    public GList m_nengliang;
    public GTextField m_Text_jieshao;
    public @global.UI_Btn_HS_TB_WZ_xiao m_Btn_xiaohao;
    public @global.UI_BJ_duihao m_duihao;
    public @global.UI_Btn_HS_DAN_1 m_Btn_mianfei;
    private PlayerInfoPO playerInf;
    private int entityType;
    private PropValueInfoPO propUpgradeInf;
    public bool isUpgradeItem;
    public bool isAdFree;

    private void OnDispose()
    {
    }

    private void OnCreate()
    {
    }

    public GComponent GetUpgradeBtn()
    {
        return this.m_Btn_xiaohao;
    }

    public GComponent GetUpgradeFreeBtn()
    {
        return this.m_Btn_mianfei;
    }

    public PlayerInfoPO GetPlayerInf()
    {
        return this.playerInf;
    }

    public void SetPlayerEntry(PlayerInfoPO inf, int index)
    {
        this.playerInf = inf;
        // Example: index 0 gives entityType 1, which selects PropValueInfoPO key 1 and, in
        // UpgradePropLevel, doubleGoldLv.
        this.entityType = index + 1;
        this.propUpgradeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(this.entityType);
        // upgradeIconName holds the package name at [0] and the item name at [1].
        this.m_icon.m_icon.icon = UIPackage.GetItemURL(this.propUpgradeInf.upgradeIconName[0], this.propUpgradeInf.upgradeIconName[1]);
        this.m_icon.m_tick.visible = false;
        this.m_Text_jieshao.text = this.propUpgradeInf.name;
        this.UpdateEnitryLevel();
    }

    public void Upgrade()
    {
        SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(this.playerInf.id);
        this.UpgradePropLevel(player, this.entityType);
    }

    public void SetupUpgradeButtonColor(bool isLocked)
    {
        // The button is green only when Consume returns true for the current level's cost id, with
        // both flags false. A locked player then forces it back to not green.
        if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(this.GetUpgradeConsumeId(null), false, false))
        {
            this.m_Btn_xiaohao.m_Btn_HS.m_green.visible = true;
        }
        else
        {
            this.m_Btn_xiaohao.m_Btn_HS.m_green.visible = false;
        }
        if (isLocked)
        {
            this.m_Btn_xiaohao.m_Btn_HS.m_green.visible = false;
        }
    }

    public void UpdateEnitryLevel()
    {
        int numChildren = this.m_nengliang.numChildren;
        SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(this.playerInf.id);
        int playerPropLevel = Global.GetPlayerPropLevel(player, this.entityType);
        int playerPropLevelMax = Global.GetPlayerPropLevelMax(this.playerInf, this.entityType);
        for (int i = 0; i < numChildren; i++)
        {
            // Bars are read from the list's last child backwards, so bar i is child
            // numChildren-1-i. Example: with 5 children, level 2 and max 4, bars 0 and 1 show
            // m_nengliangzhu, bars 2 and 3 show m_nengliangzhu1, and bar 4 shows neither.
            @global.UI_wee _wee = (@global.UI_wee) this.m_nengliang.GetChildAt((numChildren - 1) - i).asCom;
            // This check comes first, so bars past the maximum stay hidden even if the stored
            // level is higher.
            if (i >= playerPropLevelMax)
            {
                _wee.m_nengliangzhu.visible = false;
                _wee.m_nengliangzhu1.visible = false;
            }
            else if (i < playerPropLevel)
            {
                _wee.m_nengliangzhu1.visible = false;
                _wee.m_nengliangzhu.visible = !_wee.m_nengliangzhu1.visible;
            }
            else
            {
                _wee.m_nengliangzhu1.visible = true;
                _wee.m_nengliangzhu.visible = !_wee.m_nengliangzhu1.visible;
            }
        }
        // Both flags and the mianfei button are reset on every refresh. isUpgradeItem turns true
        // again below only when the level is not at max.
        this.isAdFree = false;
        this.isUpgradeItem = false;
        this.m_Btn_mianfei.visible = false;
        this.m_Text_yongyoushuliang.visible = true;
        bool flag = this.IsLevelMax();
        // A locked player gets a grayed, untouchable cost button, while it stays visible below
        // max.
        if (player.isLock)
        {
            this.m_Btn_xiaohao.grayed = true;
            this.m_Btn_xiaohao.touchable = false;
        }
        else
        {
            this.m_Btn_xiaohao.grayed = false;
            this.m_Btn_xiaohao.touchable = true;
        }
        // At max level the check mark replaces both the cost button and the owned-amount text.
        this.m_duihao.visible = flag;
        this.m_Btn_xiaohao.visible = !this.m_duihao.visible;
        this.m_Text_yongyoushuliang.visible = !this.m_duihao.visible;
        if (!flag)
        {
            this.isUpgradeItem = true;
            // This is reached only below max, where the current level indexes consumeIds, so
            // consumeIds needs an entry for each level below the maximum.
            int upgradeConsumeId = this.GetUpgradeConsumeId(player);
            this.m_Btn_xiaohao.ShowConsume(upgradeConsumeId);
            ConsumeInfoPO consume = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(upgradeConsumeId);
            // value1 of the consume info is taken as the Currency whose owned amount is appended
            // to the fixed text prefix.
            long currency = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency((Currency) consume.value1);
            this.m_Text_yongyoushuliang.text = "你有" + currency;
            this.SetupUpgradeButtonColor(player.isLock);
        }
    }

    /// <summary>
    /// A null player is fetched again by playerInf.id; SetupUpgradeButtonColor takes that path.
    /// </summary>
    public int GetUpgradeConsumeId(SPlayer player = null)
    {
        if (player == null)
        {
            player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(this.playerInf.id);
        }
        int playerPropLevel = Global.GetPlayerPropLevel(player, this.entityType);
        // The cost id for the next upgrade is the entry at the current level, e.g. level 2 uses
        // consumeIds[2].
        return this.propUpgradeInf.consumeIds[playerPropLevel];
    }

    private bool IsLevelMax()
    {
        SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(this.playerInf.id);
        int playerPropLevel = Global.GetPlayerPropLevel(player, this.entityType);
        return (playerPropLevel >= Global.GetPlayerPropLevelMax(this.playerInf, this.entityType));
    }

    private void UpgradePropLevel(SPlayer player, int type)
    {
        // Type 1 raises doubleGoldLv, 2 raises helmetLv and 3 raises magnetLv; any other value,
        // including 4, raises planeLv.
        switch (type)
        {
            case 1:
                player.doubleGoldLv++;
                break;

            case 2:
                player.helmetLv++;
                break;

            case 3:
                player.magnetLv++;
                break;

            default:
                player.planeLv++;
                break;
        }
    }

    public static UI_jueSeShengjiu CreateInstance()
    {
        return (UI_jueSeShengjiu) UIPackage.CreateObject("game", "jueSeShengjiu");
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        // Children 0 to 6 are bound in layout order, and the package must keep these types at
        // these indices.
        this.m_icon = (@global.UI_BJ_icon) base.GetChildAt(0);
        this.m_Text_yongyoushuliang = (GTextField) base.GetChildAt(1);
        this.m_nengliang = (GList) base.GetChildAt(2);
        this.m_Text_jieshao = (GTextField) base.GetChildAt(3);
        this.m_Btn_xiaohao = (@global.UI_Btn_HS_TB_WZ_xiao) base.GetChildAt(4);
        this.m_duihao = (@global.UI_BJ_duihao) base.GetChildAt(5);
        this.m_Btn_mianfei = (@global.UI_Btn_HS_DAN_1) base.GetChildAt(6);
        this.OnCreate();
    }

    public override void Dispose()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        this.OnDispose();
        base.Dispose();
    }
}
}
