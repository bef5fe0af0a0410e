/*
 * Gift-pack panel for one role. Initialize looks up the PayInfoPO for the gift's payId and fills
 * the model icon, two descriptions, the original price, the sale price and the buy-button title.
 * It keeps roleId, awardIds, payId and the gift info in public fields for callers. SetupAwardItem
 * then fills up to two award slots from currency awards.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using yy;

namespace game
{
    public class UI_jueselibao : GComponent
{
    public int roleId;
    public List<int> awardIds;
    public string payId;
    public PlayerGiftInfoPO inf;
    public const string URL = "ui://8y1sjbkpjf6i7x";
    public @global.UI_Btn_HS_DAN_2 m_Btn_dakai;
    public GLoader m_Com_modle;
    public GTextField m_Text_mingcheng;
    public GTextField m_Text_miaoshu;
    public GTextField m_Text_tejia;
    public GTextField m_Text_yuanjia;
    public @global.UI_BJ_icon_6 m_Com_icon1;
    public @global.UI_BJ_icon_6 m_Com_icon2;
    public @global.UI_Btn_libaoyou m_Btn_you;
    public @global.UI_Btn_libaozuo m_Btn_zuo;

    public void Initialize(PlayerGiftInfoPO inf)
    {
        PayInfoPO payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(inf.payId);
        this.m_Com_modle.icon = UIPackage.GetItemURL(inf.icon[0], inf.icon[1]);
        this.m_Text_mingcheng.text = inf.desc1;
        this.m_Text_miaoshu.text = inf.desc2;
        // The original price comes from the gift's cost, while the sale price below comes from the
        // PayInfoPO's costDesc.
        this.m_Text_yuanjia.text = "原价" + inf.cost + "元";
        // Only the text before the first '.' is kept, e.g. a costDesc of "6.00" shows "6". A
        // costDesc with no '.' is used whole.
        string[] strArray = payInfo.costDesc.Split(new char[] { '.' });
        this.m_Text_tejia.text = strArray[0];
        this.m_Btn_dakai.m_title.text = strArray[0] + " 元立即购买";
        this.roleId = inf.playerId;
        this.awardIds = payInfo.awardIds;
        this.payId = payInfo.payId;
        this.inf = inf;
        this.SetupAwardItem(payInfo);
    }

    /// <summary>
    /// The Currency is cast to its int key to look up the CurrencyInfoPO, and btnIconName gives the
    /// package and item for the URL.
    /// </summary>
    protected string GetIcon(Currency type)
    {
        int num = (int) type;
        CurrencyInfoPO prototypeValue = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(num);
        return UIPackage.GetItemURL(prototypeValue.btnIconName[0], prototypeValue.btnIconName[1]);
    }

    protected void SetupAwardItem(PayInfoPO payInfo)
    {
        // Only awards at positions 0 and 1 can fill a slot, and only when their type is Currency.
        // A non-currency award there leaves its slot unchanged, and later positions are ignored.
        for (int i = 0; i < payInfo.awardIds.Count; i++)
        {
            int awardId = payInfo.awardIds[i];
            AwardInfoPO prototypeValue = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
            if (prototypeValue.type == AwardType.Currency)
            {
                CurrencyInfoPO currencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(prototypeValue.value1);
                if (i == 0)
                {
                    this.m_Com_icon1.m_Img_icon.icon = this.GetIcon((Currency) prototypeValue.value1);
                    // The text is the currency name, " x ", then value2 as the amount, e.g. name x
                    // 100.
                    this.m_Com_icon1.m_Text_jiage.text = currencyInfoPO.name + " x " + prototypeValue.value2;
                }
                else if (i == 1)
                {
                    this.m_Com_icon2.m_Img_icon.icon = this.GetIcon((Currency) prototypeValue.value1);
                    this.m_Com_icon2.m_Text_jiage.text = currencyInfoPO.name + " x " + prototypeValue.value2;
                }
            }
        }
    }

    public static UI_jueselibao CreateInstance()
    {
        return (UI_jueselibao) UIPackage.CreateObject("game", "jueselibao");
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        // Children are bound by fixed indices that skip 0, 5 and 8, so the package layout must
        // keep these types at these positions.
        this.m_Btn_dakai = (@global.UI_Btn_HS_DAN_2) base.GetChildAt(1);
        this.m_Com_modle = (GLoader) base.GetChildAt(2);
        this.m_Text_mingcheng = (GTextField) base.GetChildAt(3);
        this.m_Text_miaoshu = (GTextField) base.GetChildAt(4);
        this.m_Text_tejia = (GTextField) base.GetChildAt(6);
        this.m_Text_yuanjia = (GTextField) base.GetChildAt(7);
        this.m_Com_icon1 = (@global.UI_BJ_icon_6) base.GetChildAt(9);
        this.m_Com_icon2 = (@global.UI_BJ_icon_6) base.GetChildAt(10);
        this.m_Btn_you = (@global.UI_Btn_libaoyou) base.GetChildAt(11);
        this.m_Btn_zuo = (@global.UI_Btn_libaozuo) base.GetChildAt(12);
    }

    public override void Dispose()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        base.Dispose();
    }
}
}
