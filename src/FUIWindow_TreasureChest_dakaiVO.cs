/*
 * Shows chest rewards one at a time. PlayCoroutine takes the award list, resets the index and
 * popup scale, and after a one-second wait shows the first award. Each Continue press moves to the
 * next award until the last, where it goes back instead. ShowIcon reads the award's currency type
 * and amount, plus an upgrade icon when PlayerManager reports an upgrade for that type. A default
 * UI hero is created once on awake, hosted in m_baoxianxiang and released in DisposeWindow.
 */
using com.veltatia.framework.manager;
using FairyGUI;
using game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_TreasureChest_dakaiVO : FUIWindowBase
{
    /// <summary>
    /// Replaced by PlayCoroutine's argument; the empty list from awake holds until then.
    /// </summary>
    private List<AwardInfoPO> m_AwardIdList;

    private UIPlayerController controller;
    private GoWrapper wrapper;

    /// <summary>
    /// Index of the award on screen; PlayCoroutine resets it to 0.
    /// </summary>
    private int aIndex;

    protected UI_TreasureChest_dakai _fui;

    public override void InitOnAwake()
    {
        if (this.m_AwardIdList == null)
        {
            this.m_AwardIdList = new List<AwardInfoPO>();
        }
        FUIEventManager.GetInstance().AddCustomEvent(this._fui.m_Btn_continue, new CustomEventDelegate(this.BackInterface));
        this.CreateUIPlayer();
    }

    public override void ReAwake()
    {
    }

    public override void DisposeWindow()
    {
        if (this.wrapper != null)
            this.wrapper.wrapTarget = null;
        if (this.controller != null)
        {
            SingletonManagerBase<PlayerManager>.GetInstance().UIPlayerRelease(this.controller);
            this.controller = null;
        }
        base.DisposeWindow();
    }

    public override void ReStart()
    {
        this._fui.t_Ani_Entry.Play();
    }

    public void CreateUIPlayer()
    {
        controller = SingletonManagerBase<PlayerManager>.GetInstance().UICreateDefPlayer();
        // The hero is placed at z 50 before being wrapped into the UI graph.
        controller.transform.position = new Vector3(0, 0, 50);
        wrapper = new GoWrapper(controller.gameObject);
        _fui.m_baoxianxiang.SetNativeObject(wrapper);
        _fui.t_Ani_Entry.Play();
    }


    /// <summary>
    /// Delays the first award by one second after PlayCoroutine.
    /// </summary>
    private IEnumerator Play()
    {
        yield return new WaitForSeconds(1f);
        this.PlayNow();
    }

    private void BackInterface(FUIEventCallBack callBack)
    {
        // With 3 awards, presses at index 0 and 1 show awards 1 and 2, and the press at index 2
        // leaves the window.
        if (this.aIndex == this.m_AwardIdList.Count - 1)
        {
            this.PressBLogic();
        }
        else
        {
            this.aIndex++;
            this.PlayNow();
        }
    }

    public void PlayCoroutine(List<AwardInfoPO> AwardIdList)
    {
        this.aIndex = 0;
        this.m_AwardIdList = AwardIdList;
        // The popup's scale is zeroed before the delayed PlayNow runs.
        this._fui.m_xiaotanchuang.scale = Vector2.zero;
        base.StartCoroutine(this.Play());
    }

    /// <summary>
    /// Shows the award at the current index; Continue moves the index on before calling this.
    /// </summary>
    private void PlayNow()
    {
        this._fui.t_Open.Play();
        this.ShowIcon();
    }

    /// <summary>
    /// value1 serves both as the Currency passed to PlayerManager and as the id of the
    /// CurrencyInfoPO lookup; value2 is the amount shown. The upgrade icon is replaced only when
    /// levelUpdate is true; otherwise its group is just hidden.
    /// </summary>
    private void ShowIcon()
    {
        AwardInfoPO po = this.m_AwardIdList[this.aIndex];
        int type = po.value1;
        bool levelUpdate = SingletonManagerBase<PlayerManager>.GetInstance().IsPlayerUpgrade((Currency)po.value1);
        List<string> lvlIconName = SingletonManagerBase<PlayerManager>.GetInstance().GetUpgradeIconName((Currency)po.value1);

        this._fui.m_xiaotanchuang.m_levelUpdate.visible = levelUpdate;
        if (levelUpdate)
        {
            this._fui.m_xiaotanchuang.m_com_icon.m_icon.icon = UIPackage.GetItemURL(lvlIconName[0], lvlIconName[1]);
        }

        CurrencyInfoPO curCurrency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(type);
        this._fui.m_xiaotanchuang.m_icon_tubiao.icon = UIPackage.GetItemURL(curCurrency.btnIconName[0], curCurrency.btnIconName[1]);
        this._fui.m_xiaotanchuang.m_Text_shuliang.text = po.value2.ToString();
        Debug.Log(string.Format("type:{0},num:{1}", this.m_AwardIdList[this.aIndex].value1, this.m_AwardIdList[this.aIndex].value2));
    }

    /// <summary>
    /// Loads the UI/game package, builds the view, attaches this component to its GameObject and
    /// binds it.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_TreasureChest_dakai ui_TreasureChest_dakai = UI_TreasureChest_dakai.CreateInstance();
        GRoot.inst.AddChild(ui_TreasureChest_dakai);
        FUIWindow_TreasureChest_dakaiVO fUIWindow_TreasureChest_dakaiVO = ui_TreasureChest_dakai.displayObject.gameObject.AddComponent<FUIWindow_TreasureChest_dakaiVO>();
        fUIWindow_TreasureChest_dakaiVO.SetWindow(ui_TreasureChest_dakai);
        return fUIWindow_TreasureChest_dakaiVO;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (UI_TreasureChest_dakai)window;
    }
}
