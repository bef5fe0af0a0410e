/*
 * Shows the loading screen: a progress bar and a percent label that tween towards a shared static
 * progress value, plus a cover image sized to the device screen. Any caller updates progress
 * through the static Progress or SetProgress, which post "ui_l_progress". The window listens for
 * that notification and animates the bar. SetWindow calls Init, so progress and the cover size are
 * set as soon as the window is bound, and again on each ReStart.
 */
using DG.Tweening;
using FairyGUI;
using game;
using System;
using UnityEngine;

public class FUIWindow_LoadingVO : FUIWindowBase
{
    private const float SCREEN_WIDTH = 750;
    private const float SCREEN_HEIGHT = 1334;
    protected UI_Loading _fui;
    /// <summary>
    /// Static and shared by every instance; Init resets it to 0.
    /// </summary>
    private static float progress = 0;
    public FUIWindow_LoadingVO() : base()
    {
    }

    /// <summary>
    /// 进度
    /// </summary>
    public static void Progress(float add = 1)
    {
        progress += add;
        NotificationCenter.DefaultCenter().PostNotification("ui_l_progress", progress);
    }

    /// <summary>
    /// 设置进度
    /// </summary>
    public static void SetProgress(float value = 100)
    {
        progress = value;
        NotificationCenter.DefaultCenter().PostNotification("ui_l_progress", progress);
    }
    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, AddProgress, "ui_l_progress");
    }

    private void OnInitWindow()
    {
        Init();
    }

    /// <summary>
    /// Shows the Android logo and cover and hides the iOS logo, licence text and full cover image.
    /// </summary>
    public override void ReStart()
    {
        Debug.Log("BX Loading ReStart");
        Init();
        _fui.m_androidLogo.visible = true;
        _fui.m_iosLogo.visible = false;
        _fui.m_Text_banhao.visible = false;
        _fui.m_cover_image.visible = false;
        _fui.m_cover_android.visible = true;
    }

    private void Init()
    {
        progress = 0f;
        _fui.m_jindutiao.value = progress;
        _fui.m_Text_baifenbi.text = (int)progress + "%";
        SetupCoverImageSize();
    }

    /// <summary>
    /// Skipped while the GameObject is inactive. The tween lasts 0.01 s per progress point, so
    /// going from 20 to 70 animates both the bar and the label for 0.5 s.
    /// </summary>
    private void AddProgress(Notification notif)
    {
        if (!gameObject.activeSelf)
            return;
        float oldValue = (float)_fui.m_jindutiao.value;
        float newProgress = (float)notif.Object;
        float diffX = (newProgress - oldValue) * 0.01f;
        float v = oldValue;

        _fui.m_jindutiao.value = v;
        DOTween.To(() => v, (r) =>
        {
            _fui.m_jindutiao.value = r;
        }, newProgress, diffX)
        .SetEase(Ease.Linear);
        DOTween.To(() => v, (r) =>
        {
            _fui.m_Text_baifenbi.text = (int)r + "%";
        }, newProgress, diffX)
        .SetEase(Ease.Linear);
    }

    /// <summary>
    /// Enlarges the cover by 1.2 plus the gap between the 750x1334 design aspect and the screen
    /// aspect. For 1080x2340, the ratio is 2.167 against 1.779, so the scale is about 1.59. When
    /// the design is taller than the screen, x is pinned to 0.
    /// </summary>
    private void SetupCoverImageSize()
    {
        float width = Screen.width;
        float height = Screen.height;
        float screenRatio = SCREEN_HEIGHT / SCREEN_WIDTH;
        float realRatio = height / width;
        float extentScale = 1.2f + Mathf.Abs(screenRatio - realRatio);
        _fui.m_cover_image.SetSize(SCREEN_WIDTH * extentScale, SCREEN_HEIGHT * extentScale);
        if (screenRatio > realRatio)
        {
            _fui.m_cover_image.SetPosition(0, _fui.m_cover_image.position.y, _fui.m_cover_image.position.z);
        }
    }

    #region 创建窗口
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_Loading fuiwindow = UI_Loading.CreateInstance();
        GRoot.inst.AddChild(fuiwindow);
        FUIWindow_LoadingVO vo = fuiwindow.displayObject.gameObject.AddComponent<FUIWindow_LoadingVO>();
        vo.SetWindow(fuiwindow);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_Loading;
        this.OnInitWindow();
    }
    #endregion
}
