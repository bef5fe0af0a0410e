/*
 * Cover screen that waits for loading to finish and then moves the game to the home interface.
 * InitOnAwake hides the start button, sizes the cover image, and shows only the Android logo and
 * the Android cover. ReStart launches ChangeHome, which polls Constant.isLoaderFinish every 0.2
 * seconds. Once the flag is set, it disposes the cover, sets the game state to Stage and switches
 * to Home.
 */
using FairyGUI;
using System.Collections;
using UnityEngine;

public class FUIWindow_CoverUIVO : FUIWindowBase
{
    private const float SCREEN_WIDTH = 750f;
    private const float SCREEN_HEIGHT = 1334f;
    protected game.UI_CoverUI _fui;

    public FUIWindow_CoverUIVO()
    {
    }

    public override void InitOnAwake()
    {
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(this._fui.m_Btn_kaishiyouxi, new CustomEventDelegate(this.GotoHome), null);
        this._fui.m_Btn_kaishiyouxi.visible = false;

        SetupCoverImageSize();

        _fui.m_androidLogo.visible = true;
        _fui.m_iosLogo.visible = false;
        _fui.m_Text_banhao.visible = false;

        _fui.m_cover_image.visible = false;
        _fui.m_cover_android.visible = true;
	}

    public override void ReStart()
    {
        base.StartCoroutine(this.ChangeHome());
    }

    private IEnumerator ChangeHome()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            if (Constant.isLoaderFinish)
            {
                FUIManager.Instance.DisposeInterface(FUIInterfaceId.Cover);
                SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Stage);
                Global.ChangeInterface(FUIInterfaceId.Home);

                break;
            }
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    private void GotoHome(FUIEventCallBack callBack)
    {
    }

    private void SetupCoverImageSize() {

        float width = Screen.width;
        float height = Screen.height;

        float cWidth = SCREEN_HEIGHT / SCREEN_WIDTH;
        float sWidth = height / width;
        // The image is scaled by 1.2 plus the gap between the 1334/750 design ratio and the
        // screen's height/width ratio. A 1080x1920 screen (ratio about 1.778) gives add of about
        // 1.201. A 1080x2340 screen (about 2.167) gives about 1.588, for a size near 1191x2118.
        float add = 1.2f + Mathf.Abs(cWidth - sWidth);

        _fui.m_cover_image.SetSize(750f * add, 1334f * add);

        // A screen relatively wider than the design, such as 1536x2048, moves the image's x to 0
        // while keeping y and z.
        if (cWidth > sWidth) {
            _fui.m_cover_image.SetPosition(0f, _fui.m_cover_image.position.y, _fui.m_cover_image.position.z);
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");

        game.UI_CoverUI view = game.UI_CoverUI.CreateInstance();
        GRoot.inst.AddChild(view);
        FUIWindow_CoverUIVO ui = view.displayObject.gameObject.AddComponent<FUIWindow_CoverUIVO>();
        ui.SetWindow(view);
        return ui;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (game.UI_CoverUI) window;
    }
}
