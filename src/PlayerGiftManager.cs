/*
 * Keeps the list of lucky-bag gift configs whose player is still locked, and supplies that list to
 * the shop. Create fills it from PlayerGiftInfoPO rows, and RefresGiftDatas prunes entries whose
 * player has since been unlocked. The "bfu_wwwdata" notification sets the display chance from a
 * server parameter.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 福袋管理器
/// </summary>
public class PlayerGiftManager : SingletonManagerBase<PlayerGiftManager>
{
    private List<PlayerGiftInfoPO> _giftInfos = new List<PlayerGiftInfoPO>();

   public int showGiftChance;//福袋几率

    protected override void Awake()
    {
        base.Awake();
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBfuWWWData, "bfu_wwwdata");
    }

    /// <summary>
    /// 创建
    /// </summary>
    public void Create()
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerGiftInfoPO>();
        foreach (PlayerGiftInfoPO po in dic.Values)
        {
            var pid = po.playerId;
            var player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(pid);
            // Only gifts for players still locked are kept, so unlocked players' gifts never
            // appear.
            if (player.isLock)
            {
                _giftInfos.Add(po);
            }
        }
    }

    /// <summary>
    /// 赠送后调用，刷新已经解锁过的数据
    /// </summary>
    public void RefresGiftDatas()
    {
        // Removals are collected first and applied in a second pass, because removing from
        // _giftInfos inside the index loop would skip elements.
        List<PlayerGiftInfoPO> delList = new List<PlayerGiftInfoPO>();
        for (var i = 0; i < _giftInfos.Count; i++)
        {
            var pid = _giftInfos[i].playerId;
            var player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(pid);
            if (!player.isLock)
            {
                delList.Add(_giftInfos[i]);
            }
        }

        for (int i = 0; i < delList.Count; i++)
        {
            _giftInfos.Remove(delList[i]);
        }
        delList.Clear();
    }

    /// <summary>
    /// 获得福袋信息
    /// </summary>
    /// <returns></returns>
    public List<PlayerGiftInfoPO> GetGifts()
    {
        // Returns the live list itself, so later RefresGiftDatas removals show up in it and caller
        // changes affect this manager.
        return _giftInfos;
    }

    private void NotifBfuWWWData(Notification notif)
    {
        // Stays 0 until this notification arrives.
        showGiftChance = JALSAVIO.GetOLIntParameter("ROLE_GIFT_CHANCE");
    }

    /// <summary>
    /// 是否由福袋数据,用于商品页面
    /// </summary>
    /// <returns></returns>
    public bool IsShowBuyGift()
    {
        if (_giftInfos == null || _giftInfos.Count == 0)
        {
            return false;
        }
        return true;
    }
}
