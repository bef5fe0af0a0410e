/*
 * Runs scene loading around the FairyGUI interface system. The first load sets up resources, table
 * data, fonts and UI packages, and hooks the interface manager's callbacks. Later loads map an
 * interface id to the scene it lives in and force-open that interface, also waiting for
 * GameManager.Create on the Cover interface. ShowUI and HideUI toggle Constant.isLoaderFinish and
 * the Loading interface.
 */
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class LoaderManager : LoaderManagerBase<LoaderManager>
{
    private static FUIManager.ContinueCustomEventDel ni;

    protected override void AwakeInit()
    {
        // Assets are read through Unity's Resources loading.
        SingletonManagerBase<ResourceManagerCenter>.GetInstance().Init(ResourceLoaderType.TypeResources);
    }

    private IEnumerator Test()
    {
        while (true)
        {
            if (FUIManager.Instance == null)
            {
                yield return new WaitForSeconds(1);
                continue;
            }
            Debug.Log("-------------------------");

            for (int i = 0; i < FUIManager.Instance._lastInterfaceId.Count; i++)
            {
                Debug.Log("Last InterfaceId:"+ FUIManager.Instance._lastInterfaceId[i]);
            }
            Debug.Log("-------------------------");
            yield return new WaitForSeconds(1);
        }

    }

   protected override IEnumerator FirstLoader()
    {

        // The UI root is instantiated first; prototype data must finish loading before the steps
        // below, since the table lookups done later here read it.
        GameObject InterfaceObj = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>("UIInterfaceRoot", string.Empty, ResourceScope.All);
        Object.Instantiate(InterfaceObj);

        yield return StartCoroutine(SingletonManagerBase<PropertyManager>.GetInstance().LoadProtoData());
        
        // Registers the font asset FZYIHEI_M20S_0 under the family name 方正粗圆简体, so text that asks
        // for that name finds it.
        FairyGUI.FontManager.RegisterFont(FairyGUI.FontManager.GetFont("FZYIHEI_M20S_0"), "方正粗圆简体");

        // Binders are registered before the global package is added.
        FairyGUIBinders.bindAll();
        FairyGUI.UIPackage.AddPackage("UI/global");
        SingletonManagerBase<FUIEventManager>.GetInstance().LoadEvent();

        // Routes interface scene changes, the global back press and custom events into this game's
        // handlers.
        CreateDel();
    }

    void CreateDel()
    {
        FUIManager.Instance.AutoChangeSceneDelegate += AutoChangeScene;
        FUIManager.Instance.GlobalPressB += AutoPressB;
        FUIManager.Instance.CallCustomEvent += Global.CallCustomEvent;
    }

    private void AutoPressB()
    {
        // A global back press is treated as a press of BtnReturn.
        SingletonManagerBase<FUIEventManager>.GetInstance().ForceEvent("BtnReturn", null);
    }

    bool AutoChangeScene(FUIInterfaceId fid)
    {
        // Returns false when the interface has no scene (sceneId 0) or its scene is already
        // current; otherwise it starts loading that scene and returns true.
        UIInterfacePO uIPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)fid);
        int sid = uIPO.sceneId;
        if (sid == 0)
        {
            return false;
        }
        SceneInfoPO sceneInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<SceneInfoPO>(sid);
        string sceneName = sceneInf.sceneName;
        if (_curSceneName.Equals(sceneName))
        {
            return false;
        }
        Load(fid);
        return true;
    }

    protected override string GetSceneName(int type)
    {
        // Same two-step lookup: the interface row gives the scene id, and the scene row gives the
        // name.
        FUIInterfaceId fid = (FUIInterfaceId)type;

        UIInterfacePO uIPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)fid);
        int sid = uIPO.sceneId;
        SceneInfoPO sceneInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<SceneInfoPO>(sid);
        string name = sceneInf.sceneName;
        return name;
    }

    protected override IEnumerator LoadRes()
    {
        FUIInterfaceId fid = (FUIInterfaceId)_ltype;
        // _ltype holds the interface id as an int; that interface is force-opened once the load
        // reaches this step.
        FUIManager.Instance.AutoForceOpenInterface(fid);
        if (fid == FUIInterfaceId.Cover)
        {
            yield return StartCoroutine(SingletonManagerBase<GameManager>.GetInstance().Create());
        }
    }

    protected override IEnumerator ReleaseRes()
    {
        yield break;
    }

    private void DisposeInterface(FUIInterfaceId interfaceId)
    {
        FUIManager.Instance.DisposeInterface(interfaceId);
    }

    public void Load(FUIInterfaceId fid)
    {
        // Not awaited; FirstLoaderStart lets a caller wait for the load to finish.
        StartCoroutine(LoadStart((int)fid));
    }

    /// <summary>
    /// 游戏进行时点击任务激活按钮，下载资源用
    /// </summary>
    /// <param name="fid"></param>
    /// <returns></returns>
    public IEnumerator FirstLoaderStart(FUIInterfaceId fid)
    {
        yield return StartCoroutine(LoadStart((int)fid));
    }

    /// <summary>
    /// 显示UI
    /// </summary>
    protected override void ShowUI()
    {
        Constant.isLoaderFinish = false;
        // On devices flagged by isLiuHai or isQuanMian, the IPhoneXMask interface is shown only if
        // it is not already open.
        if (Global.isLiuHai() || Global.isQuanMian())
        {
            UIInterface_IPhoneXMask iphoneXMaskvo = FUIManager.Instance.
                GetInterfaceById<UIInterface_IPhoneXMask>(FUIInterfaceId.IPhoneXMask);
            if (iphoneXMaskvo == null)
                FUIManager.Instance.ShowInterface(FUIInterfaceId.IPhoneXMask);
        }
        if (Global.isLiuHai() || Global.isQuanMian())
        {
            UIInterface_IPhoneXMask iphoneXMaskvo = FUIManager.Instance.
                GetInterfaceById<UIInterface_IPhoneXMask>(FUIInterfaceId.IPhoneXMask);
            if (iphoneXMaskvo == null)
                FUIManager.Instance.ShowInterface(FUIInterfaceId.IPhoneXMask);
        }
        FUIManager.Instance.ShowInterface(FUIInterfaceId.Loading);
    }

    /// <summary>
    /// 隐藏UI
    /// </summary>
    protected override void HideUI()
    {
        // Marks loading as done and removes the Loading interface.
        Constant.isLoaderFinish = true;
        //进入app
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Loading);
    }
}
