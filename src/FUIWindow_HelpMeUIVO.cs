/*
 * Revive offer with a countdown. A progress bar falls from 100 over toResultTime seconds; if it
 * runs out, or Back is pressed, the popup closes and the game goes to results. The revive button
 * pays the cost set on it and revives. If the payment fails, the countdown pauses and the
 * juesekubao popup opens, and that popup's handler resumes the countdown. The free button, visible
 * only when ADManager reports the revive ad ready, pauses the countdown and plays the ad, reviving
 * only on result 1. isPause is the shared flag that freezes the countdown during either detour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_HelpMeUIVO : FUIWindowBase
{
    /// <summary>
    /// 是否是暂停状态
    /// </summary>
    public bool isPause = false;

    /// <summary>
    /// Countdown length in seconds; the bar shows the remaining time as a percentage of it.
    /// </summary>
    private float toResultTime = 3f;

  protected UI_HelpMeUI _fui;

    public FUIWindow_HelpMeUIVO()
    {
    }

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com.m_Btn_fuhuo, new CustomEventDelegate(ResetRunGame), _fui.m_com.m_Btn_fuhuo);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_com.m_Btn_mianfei, new CustomEventDelegate(FreeResetRunGame));    
    }

    public override void ReAwake()
    {
      
    }

    private void OnInitWindow()
    {
       
        Init();
    }

    private void Init()
    {
       
        float per = 100;
        _fui.m_com.m_jindutiao.value = per; 
    }

    public override void ReStart()
    {
        isPause = false;
        ADManager.GetInstance().IsAwardADReady(ADManager.ADID.game_revive,(bool isOpen)=>
        {
            _fui.m_com.m_Btn_mianfei.visible = isOpen;
        });
        // The revive button is set up for the next revive, one past ReviveGameCount.
        int ReviveCount = GameManager.GetInstance().ReviveGameCount + 1;
       _fui.m_com.m_Btn_fuhuo.InitReviveGame(Global.GetConstants().reviveGameConsumeId, ReviveCount);

        Init();
        StartCoroutine(GotoResult());
    }

    IEnumerator GotoResult()
    {
        float timeCount = toResultTime;
        while (true)
        {
            // While paused, the loop yields without counting, so time spent in another popup or an
            // ad is not taken off the countdown.
            if (isPause) { yield return 0; continue; }
            _fui.m_com.m_jindutiao.value = timeCount / toResultTime * 100;
            timeCount -= Time.deltaTime;
            yield return null;
            // With 3 seconds at 60 fps, each frame removes about 0.0167 s, so the bar falls from
            // 100 to near 0 over about 180 frames.
            if (timeCount < 0) break;
        }
        PressBLogic();
    }

    /// <summary>
    /// Back ends the offer as the countdown's end does: the popup closes and the game goes to
    /// results.
    /// </summary>
    protected override void PressBLogic()
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
        GameManager.GameToResult();
    }


    private void CallGameRevive()
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, true);
        GameManager.GetInstance().CallGameRevive();
        SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.3f, 1f, 3.5f);
        NotificationCenter.DefaultCenter().PostNotification("u_g_f_white");
        Global.StatisticsCaoNFH();
    }

    private void ResetRunGame(FUIEventCallBack callBack)
    {
         @global.UI_Btn_HS_TB_WZ sp = (@global.UI_Btn_HS_TB_WZ)callBack.data;
      if ( SingletonManagerBase<ConsumeManager>.GetInstance().Consume(sp.myReviveConsumeInf) )
        {
            CallGameRevive();
        }
        else
        {
            // With under a tenth of the time left, a failed payment does nothing instead of
            // opening the juesekubao popup.
            if (_fui.m_com.m_jindutiao.value < 10) return;
            isPause = true;
            FUIWindow_juesekubaoVO window = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
            // The handler set here clears isPause, so the countdown goes on once the handler is
            // called.
            window.targetCurrencyType = 3;
            window.handler = () => isPause = false;
        }
    }

    private void FreeResetRunGame(FUIEventCallBack callBack)
    {
        // While an ad or the juesekubao popup is pending, a second free revive request is ignored.
        if (isPause) return;
        isPause = true;
        ADManager.GetInstance().PlayAwardVideo(ADManager.ADID.game_revive, delegate (int type, string desc)
         {
             Debug.Log("------------HelpMe AD:" + type + "|desc:" + desc);
             if (type == 1)
             {
                 CallGameRevive();
             }
             else
                 isPause = false;
         });
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_HelpMeUI _fui = UI_HelpMeUI.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_HelpMeUIVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_HelpMeUIVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_HelpMeUI)window;
        OnInitWindow();
    }
}
