/*
 * Holds a mask window that has no behaviour of its own, with empty awake hooks. CreateWindow loads
 * the package, adds the component to the root and attaches this script, and SetWindow stores the
 * typed component.
 */
using FairyGUI;
using game;

public class FUIWindow_IPhoneXMaskVO : FUIWindowBase
{
    protected UI_IPhoneXMask _fui;

    public override void InitOnAwake()
    {
    }

    public override void ReAwake()
    {
    }

    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_IPhoneXMask window = UI_IPhoneXMask.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_IPhoneXMaskVO vo = window.displayObject.gameObject.AddComponent((typeof(FUIWindow_IPhoneXMaskVO))) as FUIWindow_IPhoneXMaskVO;
        vo.SetWindow(window);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_IPhoneXMask)window;
    }
}
