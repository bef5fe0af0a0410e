/*
 * Wraps in-app purchases. At startup, purchase table rows are grouped by channel; lookups then use
 * the current channel's rows, and a purchase runs through JALSAVIO while a wait popup is shown.
 * The caller learns the outcome only as 1 or 0 through the callback given to Pay. Granting the
 * items is a separate step through PayAward or OrderLeakAward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PayManager : SingletonManagerBase<PayManager>
{
    /// <summary>
    /// 购买id需要跟csv表格里的购买Id一致
    /// </summary>
    public const string PAY_ID_1 = "PAY_ID_1";

    public const string PAY_ID_2 = "PAY_ID_2";

    public const string PAY_ID_3 = "PAY_ID_3";

    public const string PAY_ID_4 = "PAY_ID_4";

    public const string PAY_ID_5 = "PAY_ID_5";

    public const string PAY_ID_6 = "PAY_ID_6";

    public const string PAY_ID_7 = "PAY_ID_7";

    public const string PAY_ID_8 = "PAY_ID_8";

    public const string PAY_ID_9 = "PAY_ID_9";

    public const string PAY_ID_10 = "PAY_ID_10";

    public const string PAY_ID_11 = "PAY_ID_11";

    /// <summary>
    /// The shop lists these six ids, in this order.
    /// </summary>
    public static string[] PAY_SHOP_IDS = {
        PAY_ID_1,PAY_ID_2,PAY_ID_3,PAY_ID_4,PAY_ID_5,PAY_ID_6
    };

    /// <summary>
    /// Only one purchase callback is held; a second Pay before the first answer replaces it.
    /// </summary>
    private Action<int> _finish;

    private FUIWindowBase _payWaitWindow;

    private Dictionary<string, List<PayInfoPO>> _payInfoPo = new Dictionary<string, List<PayInfoPO>>();

    protected override void Awake()
    {
        base.Awake();
        // Reads the purchase table during Awake, so the prototype data must be loaded by then.
        ParseChannel();
    }

    private void ParseChannel()
    {
        IDictionary d = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PayInfoPO>();
        ICollection c = d.Values;
        foreach(PayInfoPO p in c)
        {
            string channel = p.Channel;
            List<PayInfoPO> pos = null;
            // Rows sharing a channel go into one list, in table order.
            _payInfoPo.TryGetValue(channel, out pos);
            if(pos == null)
            {
                pos = new List<PayInfoPO>();
                _payInfoPo.Add(channel,pos);
            }
            pos.Add(p);
        }
    }

    public List<PayInfoPO> GetPayInfos()
    {
        string channel = BXChannelManager.Config.channel;
        List<PayInfoPO> ret;
        // Falls back to the "Teldanex" rows when the current channel has none; null when neither
        // exists.
        _payInfoPo.TryGetValue(channel,out ret);
        if(ret == null)
        {
            _payInfoPo.TryGetValue("Teldanex", out ret);
        }
        return ret;
    }

    public List<PayInfoPO> GetShopPayInfo()
    {
        List<PayInfoPO> ret = new List<PayInfoPO>();
        // An id missing from the channel list puts a null in the result at its position.
        foreach (string item in PAY_SHOP_IDS)
        {
            ret.Add(GetPayInfo(item));
        }
        return ret;
    }

    public PayInfoPO GetPayInfo(string payid)
    {
        // Relies on GetPayInfos returning a list; returns the first row whose payId matches, or
        // null.
        List<PayInfoPO> pos = GetPayInfos();
        for (int i = 0; i < pos.Count; i++)
        {
            if (pos[i].payId.Equals(payid))
            {
                return pos[i];
            }
        }
        return null;
    }

    private void OpenPayWaitWindow()
    {
        _payWaitWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.WaitUI);
    }

    private void ClosePayWaitWindow()
    {
        if (_payWaitWindow != null)
        {
            SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(_payWaitWindow,false);
            _payWaitWindow = null;
        }
    }

    public void Pay(string payId, Action<int> finish)
    {
        _finish = finish;
        SDKPay(payId, finish);
    }

    private void SDKPay(string payId, Action<int> finish)
    {
        OpenPayWaitWindow();
        // On the "Quatator" channel no SDK call is made: the popup closes and the purchase is
        // reported as successful at once.
        if (BXChannelManager.Config.channel.Equals("Quatator"))
        {
            ClosePayWaitWindow();
            PayFinish(payId, _finish);
            return;
        }
        // Without a signed-in user the SDK pays as it does offline.
        BXUserInfo user = JALSAVIO.GetUserInf();
        // OnJALSAVIOPayDelegate receives the outcome.
        JALSAVIO.PayItem(OnJALSAVIOPayDelegate, user != null ? user.uid : JALSAVIOPayManager.NotNetwork, payId, null, 0);
    }


    /// <summary>
    /// 特定情况刪除等待支付窗体
    /// </summary>
    private void SpecialHideWaitWindow()
    {
        ClosePayWaitWindow();
    }

    public void OnJALSAVIOPayDelegate(string payName, int type, string desc)
    {
        // The wait popup closes on every outcome; type 1 reports success, and any other type
        // reports 0 and shows the SDK's description text.
        ClosePayWaitWindow();
        if (type == 1)
        {
            PayFinish(payName, _finish);
        }
        else
        {
            _finish(0);
            Global.TextPopupBox("" + desc);
        }
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    /// <param name="payId"></param>
    private bool PayFinish(string payId, Action<int> finish)
    {
        // Only tells the caller of success; granting the items is left to PayAward.
        finish(1);
        return true;
    }


    /// <summary>
    /// 保存购买后的奖励
    /// </summary>
    /// <param name="payName"></param>
    private void SavePayAward(string payName)
    {
        //获取购买信息
        PayInfoPO payInfo = GetPayInfo(payName);
        //发放内购的道具等
        SingletonManagerBase<AwardManager>.GetInstance().Award(payInfo.awardIds);

        // Grants the award ids of the matching purchase row, then saves the shop purchase data.
        SingletonManagerBase<UserDataManager>.GetInstance().SaveShoping();
    }

    /// <summary>
    ///支付成功后发奖
    /// </summary>
    /// <param name="payName"></param>
    public void PayAward(string payName)
    {
        // Grants the items and shows the success message.
        SavePayAward(payName);
        Global.TextPopupBox("购买成功");
    }

    /// <summary>
    /// 补单发送奖励
    /// 漏单的奖励
    /// </summary>
    public void OrderLeakAward(string payName)
    {
        // Same grant path as PayAward; only the message differs.
        SavePayAward(payName);
        Global.TextPopupBox("成功补发您上次购买的商品，请检查！");
    }


    /// <summary>
    /// 苹果恢复购买
    /// </summary>
    /// <param name="finish"></param>
    private void SDKPayRestore(Action<int> finish)
    {
        OpenPayWaitWindow();
        JALSAVIO.RestorePurchase((type, payIds, desc) =>
        {
            ClosePayWaitWindow();
            if (type == 1)
            {
                finish(1);
                if (payIds.Count > 0)
                {
                    //解析payId
                    foreach (string item in payIds)
                    {
                        PayInfoPO payInfoPO = GetPayInfo(item);
                        SingletonManagerBase<AwardManager>.GetInstance().Award(payInfoPO.awardIds);
                    }
                    SingletonManagerBase<UserDataManager>.GetInstance().Save(false);
                    Global.TextPopupBox("恢复成功！");             
                }

            }
            else
            {
                finish(0);
                Global.TextPopupBox("" + desc);
            }

        });
    }
}
