/*
 * Drives the role screen, where the player scrolls a looping list of 3D role previews, buys locked
 * roles, picks the hero to play and upgrades four stat entries per role. Scrolling flows from the
 * arrow buttons or a drag to OnScorellEnd, which sets lastSelectIndex. That index then feeds
 * InletRole, which loads playerInf and rebuilds the entries, and DoScrollEnd, which sets the buy,
 * select and selected buttons. ReStart re-centres the list on the current hero each time the
 * window is shown. When a hero_upgrade ad is ready, one random entry becomes a free, ad-paid
 * upgrade, held in the static jueseshengji.
 */
using Config;
using DG.Tweening;
using FairyGUI;
using game;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_JueSeShengJiVO : FUIWindowBase
{
    /// <summary>
    /// Prototype of the role now in the centre, set by ChangeRole; its type picks which idle or
    /// select sound plays.
    /// </summary>
    private PlayerInfoPO playerInf;
    private SoundNode pigmanPrepared;//猪人的待机音效
    private SoundNode fifiPrepared;
    private SoundNode dullmanPrepared;

    private SoundNode pigmanSelected;//猪人选中状态
    private SoundNode fifiSelected;
    private SoundNode dullmanSelected;

    /// <summary>
    /// True from the first onScroll event until DoScrollEnd runs; CallUpgrade ignores taps while it
    /// is set.
    /// </summary>
    private bool isScoreMove = false;
    /// <summary>
    /// Static, so one free-upgrade entry is shared by every instance of this window; it is cleared
    /// on each ReStart and after every ad playback.
    /// </summary>
    private static UI_jueSeShengjiu jueseshengji;//角色升级面板升级随机升级条目，不做持久保存

    /// <summary>
    /// Scroll step for one arrow press, in the same units as scrollPane.posX.
    /// </summary>
    private const float child_width = 200f;
    private UI_SelectPlayer3DCom animPlayer3D;
    /// <summary>
    /// Item index into AllPlayerInf of the centred role; -1 until the first ReStart, so the first
    /// ReStart always takes the full rebuild path.
    /// </summary>
    private int lastSelectIndex = -1;
    /// <summary>
    /// The four stat entries of the centred role, refilled by CreateEntry and emptied by
    /// RemoveBtnEvent.
    /// </summary>
    private List<UI_jueSeShengjiu> entryList = new List<UI_jueSeShengjiu>();
    private List<UIPlayerController> _playerControll = new List<UIPlayerController>();

    #region 创建窗口
    protected UI_JueSeShengJi _fui;

    public FUIWindow_JueSeShengJiVO()
        : base()
    {

    }

    /// <summary>
    /// Wires the close, shop, arrow, select and buy buttons, and shows gold, firecracker and
    /// diamond in the top bar. It hides the try buttons and sets up the role list once; the
    /// selection itself waits until ReStart.
    /// </summary>
    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_currency");
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_Btn_guanbi, BackInterface, null);//返回
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_ding.m_BJ_daojushuru1.m_Btn_goumai, PopPayUI, null);//购买烟花
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_changeRole.m_Btn_zuo, ClickChangeRoleLeft, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_com_changeRole.m_Btn_you, ClickChangeRoleRight, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_Select, ClickSelectPlayer, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_BuyPlayer, ClickBuyPlayer, null);
        _fui.m_ding.m_BJ_daojushuru.SetUserTopBarCurrency(Currency.Gold, false);
        _fui.m_ding.m_BJ_daojushuru1.SetUserTopBarCurrency(Currency.Firecracker, true);
        _fui.m_ding.m_BJ_xinhuobi.SetUserTopBarCurrency(Currency.Diamond, false);
        _fui.m_Btn_BuyPlayer.m_Btn_HS.m_green.visible = false;

        _fui.m_btnTry.visible = false;
        _fui.m_btnTrying.visible = false;
        _fui.m_btnTried.visible = false;
        CreateUIPlayer();
    }

    /// <summary>
    /// Only acts on locked roles: role 2002 shows a lock caption in place of the price component,
    /// and every other role shows its price.
    /// </summary>
    private void CheckUnlockButtonState(int playerId)
    {
        var player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (player.isLock)
        {
            _fui.m_Btn_BuyPlayer.m_Btn_HS.m_lockText.visible = (playerId == 2002);
            _fui.m_Btn_BuyPlayer.m_Btn_HS.m_Com.visible = !(playerId == 2002);
        }
    }

    /// <summary>
    /// Loop mode lets the list wrap, so scrolling right from the last role reaches the first.
    /// onScrollEnd commits the selection, and onScroll drives the scaling effect and sets
    /// isScoreMove.
    /// </summary>
    public void CreateUIPlayer()
    {
        _fui.m_List_players.scrollPane.onScrollEnd.Add(OnScorellEnd);
        var playerInfs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        _fui.m_List_players.itemRenderer = RenderListItem;
        _fui.m_List_players.SetVirtualAndLoop();
        _fui.m_List_players.scrollPane.onScroll.Add(DoSpecialEffect);
        _fui.m_List_players.numItems = playerInfs.Count;
    }

    private void OnScorellEnd()
    {
        // Takes the item one place after the first visible one as the centred role. With 4 roles
        // and item 3 first in view, (3 + 1) % 4 = 0 selects the first role.
        int scrolledIndex = (_fui.m_List_players.GetFirstChildInView() + 1) % _fui.m_List_players.numItems;
        lastSelectIndex = scrolledIndex;
        InletRole();
        DoScrollEnd();
    }

    /// <summary>
    /// Sets the buttons for the role at lastSelectIndex. A locked role gets only the buy button. An
    /// owned role gets "selected" if it is the current hero, or "select" if not. m_BtnAnima, shown
    /// during arrow transitions, is hidden here. With isAni false, the sound and the 3D trigger are
    /// skipped.
    /// </summary>
    private void DoScrollEnd(bool isAni = true)
    {
        _fui.m_BtnAnima.visible = false;
        int selectIndex = lastSelectIndex;
        int scrolledPlayerId = SelectIndexToPlayerId(selectIndex);
        var player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(scrolledPlayerId);
        if (player.isLock)
        {
            _fui.m_Btn_BuyPlayer.visible = true;
            CheckUnlockButtonState(scrolledPlayerId);
            var buyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(scrolledPlayerId);
            _fui.m_Btn_BuyPlayer.ShowConsume(buyInfo.buyConsumeId);
            _fui.m_Btn_HaveSelelct.visible = !_fui.m_Btn_BuyPlayer.visible;
            _fui.m_Btn_Select.visible = !_fui.m_Btn_BuyPlayer.visible;
        }
        else
        {
            int scrolledPlayerId2 = Constant.Select_HeroId;
            _fui.m_Btn_BuyPlayer.visible = false;
            // Compares item indexes, not ids, so the current hero is marked selected only when it
            // is the centred item.
            int scrolledPlayerIndex = GetSelectIndex(scrolledPlayerId2);
            _fui.m_Btn_HaveSelelct.visible = (scrolledPlayerIndex == selectIndex);
            _fui.m_Btn_Select.visible = !_fui.m_Btn_HaveSelelct.visible;
        }
        isScoreMove = false;
        if (!isAni)
            return;
        var oldPlayerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(Constant.Select_HeroId);

        // Stops whatever role sound is still playing, so only one idle sound plays at a time.
        StopAllSound();

        //播放待机音效
        if (playerInf.type == 1)
        {
            pigmanPrepared = AudioManager.PlaySound(SoundId.pigman_prepared, 0);
        }
        else if (playerInf.type == 2)
        {
            fifiPrepared = AudioManager.PlaySound(SoundId.fifi_prepared, 0);
        }
        else if (playerInf.type == 3)
        {
            dullmanPrepared = AudioManager.PlaySound(SoundId.dullman_prepared, 0);
        }

        // The preview is looked up among the rendered children by player id, and can be null if
        // that role has no rendered child.
        animPlayer3D = GetSelectPlayer();
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetTrigger("ui_select");
        }
    }

    /// <summary>
    /// 播放角色滚动时的放大效果
    /// </summary>
    private void DoSpecialEffect()
    {
        isScoreMove = true;
        // w is the horizontal centre of the viewport in content coordinates; each rendered child
        // is scaled by how far its centre lies from it.
        float w = _fui.m_List_players.scrollPane.posX + _fui.m_List_players.viewWidth / 2;
        for (int i = _fui.m_List_players.numChildren, k = 0; k < i; k++)
        {
            GObject obj = _fui.m_List_players.GetChildAt(k);
            float dist = Mathf.Abs(w - obj.x - obj.width / 2);
            if (dist > obj.width)//不在中间
            {
                obj.SetScale(1, 1);
                obj.y = 0;
            }
            else
            {
                // Scale grows linearly from 1 at one child width away to 1.34 at the centre. With
                // a width of 200 and dist 100, ss = 1 + 0.5 * 0.34 = 1.17.
                float ss = 1 + (1 - dist / obj.width) * 0.34f;
                obj.SetScale(ss, ss);
            }
        }
    }

    /// <summary>
    /// 移动按钮后检查按钮动画是否需要播放
    /// </summary>
    private void CheckButtonAnim(int direct)
    {
        int oldIndex = SelectIndexToPlayerId(lastSelectIndex);
        var oldPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(oldIndex);
        int index = CalculateNextRoleIndex(direct);
        int condition = SelectIndexToPlayerId(index);
        var conditionPlayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(condition);
        if (!oldPlayer.isLock && oldPlayer.id == Constant.Select_HeroId && !conditionPlayer.isLock)//已拥有->已拥有
        {
            HideThreeButton();
            _fui.m_BtnAnima.t_OwnToSelect.Play();
        }
        else if (!oldPlayer.isLock && oldPlayer.id == Constant.Select_HeroId && conditionPlayer.isLock)//已拥有->未解锁
        {
            SetupBtnBuyNum(conditionPlayer.id);
            if (conditionPlayer.id == 2002)
            {
                _fui.m_BtnAnima.t_OwnToLock.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_OwnToBuy.Play();
            }
        }
        else if (oldPlayer.isLock && conditionPlayer.id == Constant.Select_HeroId)//未解锁->已拥有
        {
            HideThreeButton();
            if (oldPlayer.id == 2002)
            {
                _fui.m_BtnAnima.t_LockToOwn.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_BuyToOwn.Play();
            }
        }
        else if (oldPlayer.isLock && conditionPlayer.id != Constant.Select_HeroId && !conditionPlayer.isLock)//未解锁->已拥有
        {
            HideThreeButton();
            if (oldPlayer.id == 2002)
            {
                _fui.m_BtnAnima.t_LockToSelect.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_BuyToSelect.Play();
            }
        }
        else if (!oldPlayer.isLock && oldPlayer.id != Constant.Select_HeroId && conditionPlayer.isLock)//已拥有-->未解锁
        {
            SetupBtnBuyNum(conditionPlayer.id);
            if (conditionPlayer.id == 2002)
            {
                _fui.m_BtnAnima.t_SelectToLock.Play();
            }
            else
            {
                _fui.m_BtnAnima.t_SelectToBuy.Play();
            }
        }
        else if (!oldPlayer.isLock && oldPlayer.id != Constant.Select_HeroId && conditionPlayer.id == Constant.Select_HeroId)//已拥有-->出战
        {
            HideThreeButton();
            _fui.m_BtnAnima.t_SelectToOwn.Play();
        }
    }

    /// <summary>
    /// Wraps around the role count: with 3 roles, index 2 and moveDir 1 give 0, and index 0 and
    /// moveDir -1 give 2. A moveDir other than -1 or 1 returns 0.
    /// </summary>
    private int CalculateNextRoleIndex(int moveDir)
    {
        int index = 0;
        if (moveDir == -1)
        {
            index = lastSelectIndex - 1;
            if (index < 0)
            {
                index = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf.Count - 1;
            }
        }
        else if (moveDir == 1)
        {
            index = lastSelectIndex + 1;
            if (index > SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf.Count - 1)
            {
                index = 0;
            }
        }
        return index;
    }

    /// <summary>
    /// Shows the animated button strip and hides the three static buttons, so a transition can play
    /// without overlap.
    /// </summary>
    private void HideThreeButton()
    {
        _fui.m_BtnAnima.visible = true;
        _fui.m_Btn_BuyPlayer.visible = false;
        _fui.m_Btn_HaveSelelct.visible = false;
        _fui.m_Btn_Select.visible = false;
    }

    /// <summary>
    /// Fills the animated buy button with the role's price. The consume's value1 is the currency
    /// prototype id and value2 the amount. The currency's btnIconName gives the package and item
    /// name for the icon URL.
    /// </summary>
    private void SetupBtnBuyNum(int playerId)
    {
        HideThreeButton();
        var buyParamInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
        var consume = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(buyParamInfo.buyConsumeId);
        var currencyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(consume.value1);
        _fui.m_BtnAnima.m_Com.m_icon.icon = UIPackage.GetItemURL(currencyInfo.btnIconName[0], currencyInfo.btnIconName[1]);
        _fui.m_BtnAnima.m_Com.m_title.text = string.Empty + consume.value2;
    }
    /// <summary>
    /// 绘制角色
    /// </summary>
    /// <param name="index"></param>
    /// <param name="obj"></param>
    private void RenderListItem(int index, GObject obj)
    {
        UI_SelectPlayer3DCom item = (UI_SelectPlayer3DCom)obj.asCom;
        var playerInfs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        var info = playerInfs[index];
        item.Loader(info);
    }
    #endregion

    #region 生命周期
    public override void ReAwake()
    {

    }

    /// <summary>
    /// Runs each time the window is shown. If the centred role is already the current hero, it only
    /// refreshes entry levels and re-centres. Otherwise it sets lastSelectIndex to the hero's index
    /// and rebuilds through MoveChange(false). Either way it then asks whether a hero_upgrade ad is
    /// ready and, if so, offers one free upgrade.
    /// </summary>
    public override void ReStart()
    {
        int curSelect = Constant.Select_HeroId;
        int selectid = GetSelectIndex(curSelect);
        if (lastSelectIndex == selectid)
        {
            RefreshEntiryList();
            int moveLeftIndex = lastSelectIndex - 1;
            // Scrolling the item before the selected one into view leaves the selected one in the
            // next slot, which OnScorellEnd treats as the centre. An index of 0 wraps to numItems
            // - 1.
            _fui.m_List_players.ScrollToView(moveLeftIndex < 0 ? _fui.m_List_players.numItems - 1 : moveLeftIndex);
            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.hero_upgrade, isOpen =>
            {
                jueseshengji = null;
                if (isOpen)
                {
                    UpdateAwardAdBtn();
                }
                RefreshAwardBtn();
            });
            return;
        }
        lastSelectIndex = selectid;
        isScoreMove = false;
        MoveChange(false);
        SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.hero_upgrade, isOpen =>
        {
            jueseshengji = null;
            if (isOpen)
            {
                UpdateAwardAdBtn();
            }
            RefreshAwardBtn();
        });
    }

    /// <summary>
    /// Picks one upgradable entry at random; Random.Range with ints excludes the upper bound, so
    /// any of the entries can be picked. If no entry is upgradable, jueseshengji stays null.
    /// </summary>
    private void UpdateAwardAdBtn()
    {
        List<UI_jueSeShengjiu> upgradeItems = new List<UI_jueSeShengjiu>();
        for (int i = 0; i < entryList.Count; i++)
        {
            if (entryList[i].isUpgradeItem)
            {
                upgradeItems.Add(entryList[i]);
            }
        }
        if (upgradeItems.Count > 0)
        {
            jueseshengji = upgradeItems[UnityEngine.Random.Range(0, upgradeItems.Count)];
        }
    }

    /// <summary>
    /// Turns the chosen entry's cost button into a free button and sets isAdFree, which makes
    /// CallUpgrade play a video in place of spending currency.
    /// </summary>
    private void RefreshAwardBtn()
    {
        if (jueseshengji != null && jueseshengji.isUpgradeItem)
        {
            jueseshengji.m_duihao.visible = false;
            jueseshengji.m_Btn_xiaohao.visible = false;
            jueseshengji.m_Text_yongyoushuliang.visible = false;
            jueseshengji.m_Btn_mianfei.visible = true;
            jueseshengji.m_Btn_mianfei.m_title.text = "免费升级";
            jueseshengji.isAdFree = true;
        }
    }

    /// <summary>
    /// Scrolls one role left with animation; the scroll-end handler then updates lastSelectIndex.
    /// The button transition is chosen first, from the current selection, and the old preview is
    /// returned to its idle animation.
    /// </summary>
    private void MoveLeft()
    {
        float curPosX = _fui.m_List_players.scrollPane.posX;
        _fui.m_List_players.scrollPane.SetPosX(curPosX - child_width, true);
        CheckButtonAnim(-1);
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetAniActionName("hero_free", false);
        }
    }

    private void MoveRight()
    {
        float curPosX = _fui.m_List_players.scrollPane.posX;
        _fui.m_List_players.scrollPane.SetPosX(curPosX + child_width, true);
        CheckButtonAnim(1);
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetAniActionName("hero_free", false);
        }
    }

    /// <summary>
    /// Handler given to the gift popup in ClickBuyPlayer. It re-centres on the same role, rebuilds
    /// its name, entries and buttons, and plays the confirm animation on its preview.
    /// </summary>
    private void LiBaoGain()
    {
        int moveLeftIndex = lastSelectIndex - 1;
        _fui.m_List_players.ScrollToView(moveLeftIndex < 0 ? _fui.m_List_players.numItems - 1 : moveLeftIndex, true);
        InletRole();
        DoScrollEnd();
        animPlayer3D = GetSelectPlayer();
        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetTrigger("ui_determine");
        }
    }

    /// <summary>
    /// Re-centres the list on lastSelectIndex, then reloads the role and its buttons; isAni
    /// controls both the scroll animation and whether sound and the 3D trigger run.
    /// </summary>
    private void MoveChange(bool isAni = true)
    {
        int moveLeftIndex = lastSelectIndex - 1;
        _fui.m_List_players.ScrollToView(moveLeftIndex < 0 ? _fui.m_List_players.numItems - 1 : moveLeftIndex, isAni);
        InletRole();
        DoScrollEnd(isAni);
    }

    /// <summary>
    /// Linear search by id; an id not in AllPlayerInf falls back to index 0, the first role.
    /// </summary>
    public int GetSelectIndex(int selectPlayerId)
    {
        var infs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        for (int i = 0; i < infs.Count; i++)
        {
            PlayerInfoPO playerInf = infs[i];
            if (playerInf.id == selectPlayerId)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// index must be between 0 and Count - 1, so it relies on lastSelectIndex having been set by
    /// ReStart first.
    /// </summary>
    public int SelectIndexToPlayerId(int index)
    {
        var infs = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf;
        return infs[index].id;
    }

    private void RefreshEntiryList()
    {
        for (int i = 0; i < entryList.Count; i++)
        {
            entryList[i].UpdateEnitryLevel();
        }
    }

    private void InletRole()
    {
        ChangeRole(SelectIndexToPlayerId(lastSelectIndex));
    }

    /// <summary>
    /// Role 2002 shows an unlock-by-stage caption while locked; the entries are rebuilt for this
    /// role on every change.
    /// </summary>
    private void ChangeRole(int playerId)
    {
        playerInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
        var player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (playerId == 2002 && player.isLock)
        {
            _fui.m_roleName.text = "开启第二关解锁" + playerInf.name;
        }
        else
        {
            _fui.m_roleName.text = playerInf.name;
        }
        CreateEntry();
    }

    /// <summary>
    /// Releases the previous role's handlers and clears entryList first, so the list holds only
    /// these four entries and each button is bound once. It assumes m_List has at least four
    /// UI_jueSeShengjiu children. The entry is passed as event data so CallUpgrade knows which stat
    /// to raise.
    /// </summary>
    private void CreateEntry()
    {
        RemoveBtnEvent();
        for (int i = 0, k = 4; i < k; i++)
        {
            UI_jueSeShengjiu entry = _fui.m_List.GetChildAt(i) as UI_jueSeShengjiu;
            entry.SetPlayerEntry(playerInf, i);
            entryList.Add(entry);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(entry.GetUpgradeBtn(), i, CallUpgrade, entry);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(entry.GetUpgradeFreeBtn(), i, CallUpgrade, entry);
        }
    }

    private void RemoveBtnEvent()
    {
        for (int i = 0; i < entryList.Count; i++)
        {
            var en = entryList[i];
            SingletonManagerBase<FUIEventManager>.GetInstance().ReleseBtn(en.GetUpgradeBtn());
            SingletonManagerBase<FUIEventManager>.GetInstance().ReleseBtn(en.GetUpgradeFreeBtn());
        }
        entryList.Clear();
    }

    public override void DisposeWindow()
    {
        RemoveBtnEvent();
        // end -1 removes up to the last child, and true disposes each one.
        _fui.m_List.RemoveChildren(0, -1, true);
        base.DisposeWindow();
    }
    #endregion

    #region 按钮点击处理
    private void NotifUpdateCurrent(Notification notif)
    {
        _fui.m_ding.m_BJ_daojushuru.UpdateUserCurrency();
        _fui.m_ding.m_BJ_daojushuru1.UpdateUserCurrency();
        _fui.m_ding.m_BJ_xinhuobi.UpdateUserCurrency();
    }

    private void ClickChangeRoleLeft(FUIEventCallBack callBack)
    {
        MoveLeft();
    }

    private void ClickChangeRoleRight(FUIEventCallBack callBack)
    {
        MoveRight();
    }

    /// <summary>
    /// Makes the centred role the current hero, saves it and swaps the home-scene role.
    /// MoveChange(false) then reloads the buttons, which sets playerInf to this role before it is
    /// used to pick the select sound. The old preview goes back to idle before the new one plays
    /// the confirm trigger.
    /// </summary>
    private void ClickSelectPlayer(FUIEventCallBack callBack)
    {
        Constant.Select_HeroId = SelectIndexToPlayerId(lastSelectIndex);
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId = Constant.Select_HeroId;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
        SingletonManagerBase<HomeManager>.GetInstance().ChangeRole(Constant.Select_HeroId);
        MoveChange(false);
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();

        PlayerInfoPO playerinfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(Constant.Select_HeroId);

        StopAllSound();
        //播放选中音效
        if (playerInf.type == 1)
        {
            pigmanSelected = AudioManager.PlaySound(SoundId.pigman_selected, 0);
        }
        else if (playerInf.type == 2)
        {
            fifiSelected = AudioManager.PlaySound(SoundId.fifi_selected, 0);
        }
        else if (playerInf.type == 3)
        {
            dullmanSelected = AudioManager.PlaySound(SoundId.dullman_selected, 0);
        }

        if (animPlayer3D != null)
        {
            animPlayer3D.Controller.SetAniActionName("hero_free", false);
        }

        animPlayer3D = GetSelectPlayer();
        animPlayer3D.Controller.SetTrigger("ui_determine");
    }

    /// <summary>
    /// Searches only the rendered children, so a role outside the rendered window returns null.
    /// </summary>
    private UI_SelectPlayer3DCom GetPlayerFromIndex(int index)
    {
        int count = _fui.m_List_players.numChildren;
        int playerID = SelectIndexToPlayerId(index);
        for (int i = 0; i < count; i++)
        {
            GObject obj = _fui.m_List_players.GetChildAt(i);
            UI_SelectPlayer3DCom item = obj as UI_SelectPlayer3DCom;
            if (item.inf.id == playerID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first rendered child whose role id matches lastSelectIndex, or null.
    /// </summary>
    public UI_SelectPlayer3DCom GetSelectPlayer()
    {
        float w = _fui.m_List_players.scrollPane.posX + _fui.m_List_players.viewWidth / 2;
        int count = _fui.m_List_players.numChildren;
        int playerID = SelectIndexToPlayerId(lastSelectIndex);
        for (int i = 0; i < count; i++)
        {
            GObject obj = _fui.m_List_players.GetChildAt(i);
            UI_SelectPlayer3DCom item = obj as UI_SelectPlayer3DCom;
            if (item.inf.id == playerID)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// 购买游戏角色
    /// </summary>
    private void ClickBuyPlayer(FUIEventCallBack callBack)
    {
        int index = lastSelectIndex;
        int playerId = SelectIndexToPlayerId(index);
        if (playerId == 2002)
        {
            //第二关解锁
            Global.TextPopupBox("开启第二关解锁角色！", null);
            return;
        }
        PlayerInfoPO playerBuyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
        bool isConsume = SingletonManagerBase<ConsumeManager>.GetInstance().Consume(playerBuyInfo.buyConsumeId, true, true);
        if (isConsume)
        {
            SPlayer p = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
            p.isLock = false;
            MoveChange(false);
            SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
            SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
            StatisticsBuyRole(playerId);
            animPlayer3D = GetSelectPlayer();
            if (animPlayer3D != null)
            {
                animPlayer3D.Controller.SetTrigger("ui_determine");
            }
            Global.StatisticsUnlockH2(playerId);
        }
        else
        {

            ConsumeInfoPO cif = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(playerBuyInfo.buyConsumeId);
            Currency tar = (Currency)cif.value1;
            if (tar == Currency.Gold)
            {
                long gor = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(tar);
                int cot = cif.value2;
                // Gold shortfall, offered as firecrackers at 30 gold each with at least 1. With a
                // price of 1000 and 400 owned, the shortfall is 600, which costs 20; with 990
                // owned it is 10, so 10 / 30 = 0, raised to 1.
                int tarAu = cot - (int)gor;
                Currency mat = Currency.Firecracker;
                int amt = tarAu / 30;
                amt = Mathf.Clamp(amt, 1, int.MaxValue);
                FUIWindow_TishiwenziVO ms = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Tishiwenzi) as FUIWindow_TishiwenziVO;
                // The callback repeats the unlock steps of the success branch, minus the second
                // statistics call.
                ms.Initialize(tar, tarAu, mat, amt, () =>
                {
                    SPlayer p = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
                    p.isLock = false;
                    MoveChange(false);
                    SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
                    SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
                    StatisticsBuyRole(playerId);
                    animPlayer3D = GetSelectPlayer();
                    if (animPlayer3D != null)
                    {
                        animPlayer3D.Controller.SetTrigger("ui_determine");
                    }
                });
            }
            else if (tar == Currency.Firecracker)
            {
                // Firecracker prices open the gift popup, whose handler LiBaoGain refreshes this
                // window afterwards.
                FUIWindow_haohualibaoVO hs = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                hs.SetupVisible(playerId);
                hs.handler = LiBaoGain;
            }
            else
            {
                FUIWindow_juesekubaoVO fs = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
                fs.targetCurrencyType = (int)tar;
            }
        }
    }


    /// <summary>
    /// 购买角色流失统计
    /// </summary>
    /// <param name="playerId">Player identifier.</param>
    private void StatisticsBuyRole(int playerId)
    {
        Dictionary<string, string> map = new Dictionary<string, string>();
        map.Add("tid", string.Empty + playerId);
        BXStatisticsManage.Instance.Event("UNLOCK_ROLE", map);
    }

    /// <summary>
    /// 升级角色流失统计
    /// </summary>
    /// <param name="playerId">Player identifier.</param>
    private void StatisticsUpgradeRole(int playerId)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("tid", string.Empty + playerId);
        BXStatisticsManage.Instance.Event("UPGRADE_ROLE", dic);
    }

    private void PopPayUI(FUIEventCallBack callBack)
    {
        FUIManager.Instance.ShowInterface(FUIInterfaceId.PayTheMall);
    }

    private void BackInterface(FUIEventCallBack callBack)
    {
        FUIManager.Instance.BackInterface();
    }

    /// <summary>
    /// 升级条目
    /// </summary>
    /// <param name="com">Entry.</param>
    private void UpgradeItem(UI_jueSeShengjiu com)
    {
        com.Upgrade();
        com.UpdateEnitryLevel();
        SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
        RefreshEntiryList();
        var player = _fui.m_List_players.GetChildAt(1) as UI_SelectPlayer3DCom;
        player.PlayUpgradeEffect();
        StatisticsUpgradeRole(com.GetPlayerInf().id);
        //渠道升级事件上报
        ChannelQihooUtils.LevelUp();
    }

    /// <summary>
    /// Ignores taps while the list is scrolling and for locked roles. A free entry plays the ad and
    /// upgrades only when the callback type is 1. Either way the ad clears jueseshengji, so the
    /// free offer lasts for one video. Otherwise it spends the upgrade price, or shows the currency
    /// error popup if that fails.
    /// </summary>
    private void CallUpgrade(FUIEventCallBack callBack)
    {
        if (isScoreMove)
            return;
        UI_jueSeShengjiu com = (UI_jueSeShengjiu)callBack.data;
        SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(com.GetPlayerInf().id);
        if (player.isLock)
            return;

        if (com.isAdFree)//播放视频升级
        {
            SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.hero_upgrade, (type, desc) =>
            {
                jueseshengji = null;
                if (type == 1)
                {
                    UpgradeItem(com);
                }
                Debug.Log("Home Upgrade AD paly:" + type + " |desc:" + desc);
            });
        }
        else
        {
            if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(com.GetUpgradeConsumeId(null), true, true))
            {
                UpgradeItem(com);
            }
            else
            {
                Global.ConsumeErrorPoupup(com.GetUpgradeConsumeId(null));
            }
        }
    }
    #endregion

    /// <summary>
    /// Removes upgrade effects from all rendered previews and stops role sounds. Clearing
    /// animPlayer3D keeps the arrow handlers from driving a preview of a hidden window.
    /// </summary>
    public override void HideWindow()
    {
        base.HideWindow();
        for (int i = 0; i < _fui.m_List_players.numChildren; i++)
        {
            var com = _fui.m_List_players.GetChildAt(i) as UI_SelectPlayer3DCom;
            com.ReleaseUpgradeEffect();
        }
        StopAllSound();
        animPlayer3D = null;
    }
    /// <summary>
    /// 关闭所有角色的待机和选中音效
    /// </summary>
    private void StopAllSound()
    {
        if (pigmanSelected != null && !pigmanSelected.isRelease)
        {
            pigmanSelected.Release();
        }

        if (pigmanPrepared != null && !pigmanPrepared.isRelease)
        {
            pigmanPrepared.Release();
        }

        if (fifiSelected != null && !fifiSelected.isRelease)
        {
            fifiSelected.Release();
        }

        if (fifiPrepared != null && !fifiPrepared.isRelease)
        {
            fifiPrepared.Release();
        }

        if (dullmanSelected != null && !dullmanSelected.isRelease)
        {
            dullmanSelected.Release();
        }

        if (dullmanPrepared != null && !dullmanPrepared.isRelease)
        {
            dullmanPrepared.Release();
        }
    }

    #region 创建窗口
    /// <summary>
    /// Loads the UI package, creates the component under GRoot and attaches this class as a
    /// component on its GameObject. SetWindow stores the cast component in _fui, which every other
    /// member reads.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_JueSeShengJi fuiwindow = UI_JueSeShengJi.CreateInstance();
        GRoot.inst.AddChild(fuiwindow);
        FUIWindow_JueSeShengJiVO vo = fuiwindow.displayObject.gameObject.AddComponent<FUIWindow_JueSeShengJiVO>();
        vo.SetWindow(fuiwindow);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_JueSeShengJi;
    }
    #endregion
}
