/*
 * Creates the role-purchase window and binds its FairyGUI component to _fui; it has no behaviour
 * of its own.
 */
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_JuesegoumaiVO : FUIWindowBase
{
    #region 创建窗口
    protected UI_Juesegoumai _fui;

    public FUIWindow_JuesegoumaiVO()
        : base()
    {

    }

    /// <summary>
    /// Loads the package, adds the component to GRoot and attaches this object to its GameObject.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_Juesegoumai fuiwindow = UI_Juesegoumai.CreateInstance();
        GRoot.inst.AddChild(fuiwindow);
        FUIWindow_JuesegoumaiVO vo = fuiwindow.displayObject.gameObject.AddComponent<FUIWindow_JuesegoumaiVO>();
        vo.SetWindow(fuiwindow);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_Juesegoumai;
    }
    #endregion
}
