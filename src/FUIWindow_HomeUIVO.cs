/*
 * Drives the home screen: a carousel of homes paged by buttons or arrow keys, plus buttons that
 * open other interfaces and popups. InitOnAwake wires the clicks and notifications and fills
 * _homeInfs once. ReStart then syncs the selection with saved user data, refreshes the score,
 * hints and arrows, and plays an entry ad. _selectIndex is the shared cursor: the click handlers
 * move it, ChangeHome applies it to user data, Constant and HomeManager, and InRunGame launches
 * the game from it. OnUpdate keeps the hint bubble and m_zhu over the player's head every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FUIWindow_HomeUIVO : FUIWindowBase
{
    //解析后的对象
    protected game.UI_HomeUI _fui ;

    private int _selectHomeId;
    /// <summary>
    /// Position in _homeInfs, kept between 0 and Count-1 by the paging handlers.
    /// </summary>
    private int _selectIndex;
    /// <summary>
    /// The pageable homes in dictionary enumeration order, filled once by GetHomeInfs.
    /// </summary>
    private List<HomeInfoPO> _homeInfs = new List<HomeInfoPO>();

    private string checkPay = "checkPay";
    private string NOTIFY_CHECK_PAY = "1900";

    public override void InitOnAwake() {
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_kaishi, InRunGame, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_qianghua, HomeUpgrade, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_zhu, InPlayerUpgrade, null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_shezhi, InGameSetting, null);     
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_gouwu, InPayTheMall, null); 
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_baoxianxiang, OpenBox, null); 
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_Task, OpenTask, null); 
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_huodong, OpenPropGift, null); 
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_goumaijuese, OpenPlayerGift, null); 

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_zuoyou.m_Btn_zuo, ClickLeft, null);      
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_zuoyou.m_Btn_you, ClickRight, null);


        
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshBtn, "u_home_refreshbtn");
        // When the "1003" notification arrives, AndroidExit quits the application.
        JALSAVIOTools.AddObserver(this, AndroidExit, "1003");
        // GetHomeInfs appends without clearing, so it runs only here, once per window.
        GetHomeInfs();
    }

    /// <summary>
    /// Type 1 grants the award for a non-empty payName, type 0 shows desc in a popup, and other
    /// types are ignored.
    /// </summary>
    private void NotifyCheckPay(Notification notify){
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string,string> param = bean.param;
        string desc = JALSAVIOTools.GetDicString(param, "desc");
        // The Dictionary indexer throws if "payName" is absent.
        string payName = param["payName"];
        switch(bean.type){
            case 1:             
                //检查是否存在漏单
                if(!payName.Equals(string.Empty)){
                   SingletonManagerBase<PayManager>.GetInstance().PayAward(payName);
                }
                break;
            case 0:
                Global.TextPopupBox(desc, null);
                break;
            default:
                break;
        }
    }


    public game.UI_HomeUI GetHomeUI() {
        return _fui;
    }

	public override void ReAwake() {

	}
    public override void ReStart() {
        SingletonManagerBase<TeachManager>.GetInstance().ReStartHomeUI(this);
		//刷新积分
		int scoreMul = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple;
		long highScore = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().highScores;
		_fui.m_BJ_defen.SetScoreMultiple(scoreMul);
		_fui.m_BJ_defen.SetScore(highScore);

        // Both selection fields are re-derived from saved data on every return to this screen; an
        // id missing from _homeInfs falls back to index 0.
        _selectHomeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
        _selectIndex = GetSelectIndex();
        Constant.Select_HomeId = _selectHomeId;
        Constant.Select_HeroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        AudioManager.PlayBGM(SoundId.home_bgm);
    
        // During teaching the arrows are shown only when more than one home is unlocked. For
        // example, with one open home and two locked ones, openNum is 1 and the visibility is left
        // unchanged.
        if(TeachManager.IsTeach()){
            int openNum = 0;
            for (int i = 0; i < _homeInfs.Count; i++)
            {
                HomeInfoPO po = _homeInfs[i];
                SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(po.id);
                if(!shome.isLock){
                    openNum++;
                }
            }
            if(openNum > 1){
                _fui.m_Btn_zuoyou.visible = true;
            }
        }else{
            _fui.m_Btn_bisia.visible = false;
            _fui.m_Btn_zuoyou.visible = true;
        }
        RefreshBtn();
        SetHomeZuoYouBtn();

        // isFirstInGame picks the ad slot and is cleared further down, so the first-entry ad plays
        // only once.
        if(Constant.isFirstInGame){
        	//播放广告
        	SingletonManagerBase<ADManager>.GetInstance().PlayVideo(ADManager.ADID.first_to_home, (int type, string desc) => {
                Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
            });
        }else{
            SingletonManagerBase<ADManager>.GetInstance().PlayVideo(ADManager.ADID.any_go_home, (int type, string desc) => {
                Debug.Log("------------广告播放状态:" + type + "|desc:" + desc);
            });
        }

        // isFirstInHome is static, so the order-leak check runs once per process even if this
        // window is created again.
        if(isFirstInHome){       
            JALSAVIO.CheckOrderLeak((string payName, int type, string desc) => {
                if (type == 1)
                {
                    SingletonManagerBase<PayManager>.GetInstance().OrderLeakAward(payName);
                }
            }); //检查是否存在漏单
        }
        isFirstInHome = false;
        // The gift popup is never shown on the very first entry or during teaching.
        if(!Constant.isFirstInGame && SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift() && !TeachManager.IsTeach()){
            // Range(0,100) returns 0–99, so a showGiftChance of 30 shows the popup for 30 of the
            // 100 values.
            if(UnityEngine.Random.Range(0, 100) < SingletonManagerBase<PlayerGiftManager>.GetInstance().showGiftChance){
                FUIWindow_haohualibaoVO fuiWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                fuiWindow.SetupVisible(-1);
            }
            
        }
        // Cleared only after the ad choice and the gift check have read it.
        Constant.isFirstInGame = false;
    }

    private void GetHomeInfs(){
        IDictionary ids = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeInfoPO>();
        foreach(HomeInfoPO po in ids.Values){
            // Entry 91 is always excluded, and only entries of type 1 are kept.
            if(po.id == 91){
                continue;
            }
            if(po.type == 1){
                _homeInfs.Add(po);
            }
        }
    }
    private int GetSelectIndex(){
    	for (int i = 0; i < _homeInfs.Count; i++)
    	{
    		if(_homeInfs[i].id == _selectHomeId){
    			return i;
    		}
    	}
        // Falls back to the first home when the id is not found.
        return 0;
    }
    /// <summary>
    /// Hides the arrow that would step past either end. With 3 homes, index 0 shows only the right
    /// arrow, 2 only the left, and 1 both. With a single home, index 0 matches the first branch, so
    /// only the right arrow shows.
    /// </summary>
    private void SetHomeZuoYouBtn(){
        bool isLeft = true;
        bool isRight = true;
        if(_selectIndex == 0){
            isLeft = false;
            isRight = true;
        }else if(_selectIndex == _homeInfs.Count - 1){
            isLeft = true;
            isRight = false;
        }

        _fui.m_Btn_zuoyou.m_Btn_zuo.visible = isLeft;
        _fui.m_Btn_zuoyou.m_Btn_you.visible = isRight;
    }

    /// <summary>
    /// Computes the same arrow states as SetHomeZuoYouBtn but hands them back to the caller and
    /// hides both arrows; SetOutLockBuding restores them.
    /// </summary>
    public void SetInLockBuding(out bool isLeft, out bool isRight){
        bool _isLeft = true;
        bool _isRight = true;
        if(_selectIndex == 0){
            _isLeft = false;
            _isRight = true;
        }else if(_selectIndex == _homeInfs.Count - 1){
            _isLeft = true;
            _isRight = false;
        }

        isLeft = _isLeft;
        isRight = _isRight;
        _fui.m_Btn_zuoyou.m_Btn_zuo.visible = false;
        _fui.m_Btn_zuoyou.m_Btn_you.visible = false;
    }

    public void SetOutLockBuding(){
        SetHomeZuoYouBtn();
    }

    public override void DisposeWindow() {
        _fui.m_Btn_qianghua.HideSelect();
        _fui.m_Btn_baoxianxiang.HideSelect();
        base.DisposeWindow();
    }
    private void RefreshGiftBtn(){
        _fui.m_Btn_goumaijuese.visible = SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift();
    }
    /// <summary>
    /// Each hint is first set from its Global check. Only when that check is false, and the home or
    /// hero is not already at max, is ad readiness queried, and its callback may turn the hint on
    /// later.
    /// </summary>
    private void RefreshBtn(){
        _fui.m_Btn_qianghua.m_hint.visible = Global.IsHomeUpgradeHint();
        if(!_fui.m_Btn_qianghua.m_hint.visible && !Global.IsHomeUpgradeMax()){
            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.home_upgrade, delegate(bool isOpen) {
                _fui.m_Btn_qianghua.m_hint.visible = isOpen;
            });
        }

        _fui.m_Btn_baoxianxiang.m_hint.visible = Global.IsTreasureChestHint();
        if(!_fui.m_Btn_baoxianxiang.m_hint.visible){
            List<Currency> list = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
            // The free-egg ad is queried only when the egg list is non-empty.
            if (list.Count != 0){
                SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, delegate(bool result) {
                    _fui.m_Btn_baoxianxiang.m_hint.visible = result;
                });
            }
        }
        _fui.m_Btn_qianghua.SetHitAction();
        _fui.m_Btn_baoxianxiang.SetHitAction();



        #region 角色升级按钮
        _fui.m_hint.visible = Global.IsCurPlayerUpgrade();
        if(!_fui.m_hint.visible && !Global.IsCurPlayerUpgradeMax()){
            //检查角色升级观看视频条件
            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.hero_upgrade, delegate(bool isOpen) {
                _fui.m_hint.visible = isOpen;
            });
        }

        #endregion
        RefreshGiftBtn();
    }
    private void NotifRefreshBtn(Notification notif) {
        RefreshBtn();
    }
    /// <summary>
    /// A locked home hides the main controls. During teaching, while IsNotInTreasureBox is true,
    /// the treasure box stays hidden whatever the lock state.
    /// </summary>
    public void RefreshChnageBtn(SHome home){
        _fui.m_zhu.visible = home.isLock?false:true;
        _fui.m_dingbu.visible = home.isLock?false:true;
        _fui.m_Btn_kaishi.visible = home.isLock?false:true;
        _fui.m_Btn_qianghua.visible = home.isLock?false:true;
        
        if(TeachManager.IsTeach() && SingletonManagerBase<TeachManager>.GetInstance().IsNotInTreasureBox()){
            _fui.m_Btn_baoxianxiang.visible = false;
        }else{
            _fui.m_Btn_baoxianxiang.visible = home.isLock?false:true;
        }

        SetHomeZuoYouBtn();
    }
    /// <summary>
    /// _selectIndex must already be in range; the callers clamp it before calling. isLeft chooses
    /// which tree transition plays and is passed on to HomeManager.
    /// </summary>
    private void ChangeHome(bool isLeft = true){
        HomeInfoPO info = _homeInfs[_selectIndex];
        SHome home = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(info.id);
        _fui.m_hint.visible = false; //角色气泡
        RefreshChnageBtn(home);



        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHomeId = info.id;
        Constant.Select_HomeId = info.id;
        // This overrides the arrows that RefreshChnageBtn just set, so a locked home shows no
        // paging arrows.
        if(home.isLock){
            _fui.m_Btn_zuoyou.m_Btn_zuo.visible = false;
            _fui.m_Btn_zuoyou.m_Btn_you.visible = false;
        }else{
            SetHomeZuoYouBtn();
        }
        if(isLeft){
            _fui.t_Tree_left.Play();
        }else{
            _fui.t_Tree_Right.Play();
        }
        SingletonManagerBase<HomeManager>.GetInstance().ChangeHomeCtrl(info.id, true, isLeft);
        Global.ChangeHomeFogAni(info.id);


    }
    /// <summary>
    /// Static, so it survives window re-creation; ReStart clears it after the first pass.
    /// </summary>
    public static bool isFirstInHome = true;
    private void InRunGame(FUIEventCallBack callBack){

        // Every paging and start action is ignored while HomeManager reports isRandyHome as false.
        if (!SingletonManagerBase<HomeManager>.GetInstance().isRandyHome())
        {
            return;
        }

        HomeInfoPO info = _homeInfs[_selectIndex];
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHomeId = info.id;
        // The launched id is read back from DefHomeId after the user's selectHomeId has been
        // written, not taken from info.id directly.
        _selectHomeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
        Constant.Select_HomeId = _selectHomeId;
        GameManager.MenuToGame(_selectHomeId);
        Global.StatisticsInlevel(_selectHomeId);
        Global.StatisticsUseHero(Constant.Select_HeroId);
        // Only homes 1 and 2 report an extra statistic.
        if(_selectHomeId == 1){
            Global.StatisticsInChina();
        }else if(_selectHomeId == 2){
            Global.StatisticsInSea();
        }
    }
    private void OpenTask(FUIEventCallBack callBack){
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.MeiRiRenWu);
    }
    private void OpenBox(FUIEventCallBack callBack){
        Global.ChangeInterface(FUIInterfaceId.EggUI);
    }
   	private void HomeUpgrade(FUIEventCallBack callBack){
        Global.ChangeInterface(FUIInterfaceId.HomeUpgrade);
    }
    private void InPlayerUpgrade(FUIEventCallBack callBack){
        Global.ChangeInterface(FUIInterfaceId.JueSeShengJi);
    }
    private void InGameSetting(FUIEventCallBack callBack){
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.GameSettingUI);
    }
    private void InPayTheMall(FUIEventCallBack callBack){
        Global.ChangeInterface(FUIInterfaceId.PayTheMall);
    }


    private void OpenPropGift(FUIEventCallBack callBack){
        FUIWindow_juesekubaoVO fuiWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
        // A targetCurrencyType of -1 is set after the popup is shown.
        fuiWindow.targetCurrencyType = -1;
    }
    private void OpenPlayerGift(FUIEventCallBack callBack){
        FUIWindow_haohualibaoVO fuiWindow = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
        fuiWindow.SetupVisible(-1);
    }

    public void ClickLeft(FUIEventCallBack callBack){
        if (!SingletonManagerBase<HomeManager>.GetInstance().isRandyHome())
        {
            return;
        }

        AudioManager.PlaySound(SoundId.switch_homepage, 0);
        // The index moves first and is clamped afterwards. At index 0 it goes to -1, is reset to 0
        // and returns, so the sound still plays but ChangeHome does not run.
        _selectIndex--;
        if(_selectIndex < 0){
            _selectIndex = 0;
            return;
        }
        HomeManager.isFirstOpenScene = false;
        ChangeHome();
    }
    public void ClickRight(FUIEventCallBack callBack){
        if (!SingletonManagerBase<HomeManager>.GetInstance().isRandyHome())
        {
            return;
        }

        AudioManager.PlaySound(SoundId.switch_homepage, 0);
        _selectIndex++;
        // Mirrors ClickLeft: past the last index it clamps back to Count-1 and returns without
        // changing home.
        if(_selectIndex > _homeInfs.Count - 1){
            _selectIndex = _homeInfs.Count - 1;
            return;
        }
        HomeManager.isFirstOpenScene = false;
        ChangeHome(false);
    }

    /// <summary>
    /// 自定义点击右方按钮
    /// </summary>
    public void CustomClickRight(){
        if (!SingletonManagerBase<HomeManager>.GetInstance().isRandyHome())
        {
            return;
        }

        _selectIndex++;
        if(_selectIndex > _homeInfs.Count - 1){
            _selectIndex = _homeInfs.Count - 1;
            return;
        }
        HomeManager.isFirstOpenScene = true;
        ChangeHome(false);
        _fui.t_OUT.Play();
    }
    /// <summary>
    /// 解锁场景后延时布局
    /// </summary>
    public void CustomHomeUIUnLockIn(SHome shome){
        // Each step runs from the previous transition's completion callback, so the buttons
        // refresh only after t_Lock_Hide ends. t_IN and t_LOCK_OUT start together, and only the
        // completion of t_LOCK_OUT runs the unlock step.
        _fui.t_Lock_Hide.Play(()=>{
            RefreshChnageBtn(shome);       //设置马蒂表转换按钮
            _fui.t_LOCK_IN.Play(()=>{
                _fui.t_IN.Play(0,2f,null);
                _fui.t_LOCK_OUT.Play(0,1.5f, ()=>{
                    // Unlocking home 2 also unlocks player 2002. The isLock check means the save,
                    // the gift refresh and the effect popup happen at most once.
                    if(shome.id == 2){
                   int unlockId = 2002;
                   SPlayer splayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(unlockId);
                   if(splayer.isLock){
                       splayer.isLock = false;
                       SingletonManagerBase<UserDataManager>.GetInstance().SavePlayerUpgrade();
                       SingletonManagerBase<PlayerGiftManager>.GetInstance().RefresGiftDatas();
                       SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.UIUnLockRoleEffect);
                   }
                }
                });
            });
        });
    }


    protected override void OnUpdate(){
        base.OnUpdate();
        //更新气泡位置
        Transform headTransform = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerBipHead();
        if(headTransform != null && _fui.m_hint.visible){
            // Screen coordinates have their origin at the bottom, while GRoot's is at the top, so
            // y is flipped before converting.
            Vector3 pos = Camera.main.WorldToScreenPoint(headTransform.position);
            pos.y = Screen.height - pos.y;
            // The offset of (50,-220) places the bubble right of and above the head.
            Vector2 pos2 = FairyGUI.GRoot.inst.GlobalToLocal(pos) + new Vector2(50,-220);
            _fui.m_hint.xy = pos2;
        }else{
            // Instead of being hidden, the bubble is moved off-screen when there is no head or it
            // is not visible.
            _fui.m_hint.xy = new Vector2(-1000,-1000);
        }

        //引导框更新
        if(_fui.m_zhu.visible && headTransform != null){
            Vector3 pos = Camera.main.WorldToScreenPoint(headTransform.position);
            pos.y = Screen.height - pos.y;
            // Subtracting half the size centres m_zhu on the head.
            Vector2 pos2 = FairyGUI.GRoot.inst.GlobalToLocal(pos) - new Vector2(_fui.m_zhu.width/2, _fui.m_zhu.height/2);
            _fui.m_zhu.xy = pos2;
        }

        //其他界面或弹窗在上时,方向键不切换家园
        if(!IsShow() || SingletonManagerBase<FUIPopupManager>.GetInstance().IsPopupJoystick()){
            return;
        }
        if(Input.GetKeyDown (KeyCode.LeftArrow))
        {
            ClickLeft(null);
        }
        else if (Input.GetKeyDown (KeyCode.RightArrow))
        {
            ClickRight(null);
        } 
    }

    /// <summary>
    /// This only sends "sdkExit" to the channel SDK; the application quits in AndroidExit.
    /// </summary>
    protected override void PressBLogic()
    {
        JALSAVIOManager.NotifyChannelSdk("sdkExit", string.Empty);
    }
    private void AndroidExit(Notification notif){
        UnityEngine.Application.Quit();
    }


    public static FUIWindowBase CreateWindow(){
    	FairyGUI.UIPackage.AddPackage("UI/game");
    	game.UI_HomeUI window = game.UI_HomeUI.CreateInstance();
    	FairyGUI.GRoot.inst.AddChild(window);
		FUIWindow_HomeUIVO fuiWindow  = window.displayObject.gameObject.AddComponent<FUIWindow_HomeUIVO >();
		fuiWindow.SetWindow(window);
        return fuiWindow;
	}

	//解析窗口对象
	public override void SetWindow(FairyGUI.GComponent window) {
		base.SetWindow(window);
		// InitOnAwake, ReStart and every handler read _fui, so this assignment must come first.
		_fui = (game.UI_HomeUI)window;
	}

}
