/*
 * Opens an egg and shows its prizes one at a time. InitOnAwake loads the egg prototype for
 * FUIWindow_EggUIVO.CurrEggId, builds the egg's 3D model inside the UI and binds the continue
 * button. ReStart replays the entry animation and draws a fresh prize list by weighted random: one
 * diamond prize, then other prizes with distinct value1, up to three in all. PlayCoroutine waits
 * one second, and then PlayNow plays the opening animation and particles and shows and grants the
 * prize at aIndex. Each continue moves on until the list is done; then the popup closes and
 * egg_open_completed is posted.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using game;
using FairyGUI;

public class FUIWindow_EggUI_OpenVO : FUIWindowBase
{
    private ParticleSystem[] _particles;
    private List<AwardInfoPO> AwardIdList;
    private EggAwardInfoPO po;
    private Animator animator;
    private GameObject controller;
    private GoWrapper wrapper;
    /// <summary>
    /// Index into AwardIdList of the prize on show; PlayCoroutine resets it to 0 and each continue
    /// moves it on by one.
    /// </summary>
    private int aIndex;

    protected UI_EggUI_Open _fui;
    public FUIWindow_EggUI_OpenVO()
    {
    }

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_continue, new CustomEventDelegate(BackInterface));
        if (AwardIdList == null)
        {
            AwardIdList = new List<AwardInfoPO>();
        }
        if (po == null)
        {
            po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<EggAwardInfoPO>(FUIWindow_EggUIVO.CurrEggId);
        }
        CreateEgg();
    }

    public override void ReAwake()
    {

    }

    public override void DisposeWindow()
    {
        if (wrapper != null) wrapper.wrapTarget = null;
        // The model came from ResPrefabManager in CreateEgg, so it is handed back there, after the
        // wrapper's target is cleared.
        ResPrefabManager.GetInstance().Dispose(controller.gameObject);
        base.DisposeWindow();
    }

    public override void ReStart()
    {
        // The egg restarts from the beginning of its down state each time the window is shown
        // again.
        animator.Play("down", -1, 0);
        _fui.t_Ani_Entry.Play();
        AddNormalRandom();
    }

    public void CreateEgg()
    {      
        controller = ResPrefabManager.GetInstance().GetPrefab(po.eggModelResId).obj;
        controller.transform.position = new Vector3(0, 0, 50);
        controller.transform.rotation = Quaternion.Euler(20, 180, 0);
        animator = controller.GetComponentInChildren<Animator>();
        // GoWrapper lets the FairyGUI holder m_baoxianxiang draw this 3D model; the animator and
        // particles are looked up in its children for the opening.
        wrapper = new GoWrapper(controller.gameObject);
        _fui.m_baoxianxiang.SetNativeObject(wrapper);
        _fui.m_mask.visible = true;
        if (_particles == null)
        {
            _particles = controller.GetComponentsInChildren<ParticleSystem>();
        }
        _fui.t_Ani_Entry.Play();
    }

    IEnumerator Play()
    {
        yield return new WaitForSeconds(1);
        PlayNow();
    }

    private void BackInterface(FUIEventCallBack callBack)
    {
        // aIndex moves first, so with three prizes the third continue makes it equal to Count and
        // the popup closes.
        aIndex++;
        if (aIndex == AwardIdList.Count)
        {
            SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
            NotificationCenter.DefaultCenter().PostNotification("egg_open_completed");
        }
        else
        {
            PlayNow();
        }
    }

    /// <summary>
    /// Back goes on as the continue button does: the next prize, or the end after the last. While
    /// the mask shows, neither Back nor Return does anything, as the mask takes a touch.
    /// </summary>
    protected override void PressBLogic()
    {
        if (!_fui.m_mask.visible) BackInterface(null);
    }

    protected override bool IsForceEvent(string containerName, string btnName)
    {
        return !_fui.m_mask.visible && base.IsForceEvent(containerName, btnName);
    }

    public void PlayCoroutine()
    {
        aIndex = 0;
        // The prize panel starts at scale zero, and Play waits one second before the first
        // PlayNow.
        _fui.m_xiaotanchuang.scale = Vector2.zero;
        StartCoroutine(Play());
    }

    public void ConstomStartParticles()
    {
        if (_particles == null) return;
        for (int i = 0; i < _particles.Length; i++)
        {
            ParticleSystem item = _particles[i];
            item.Play();
            ParticleSystem.EmissionModule emission = item.emission;
            // Emission is switched back on if it was off, so every opening emits particles.
            if (!emission.enabled)
            {
                emission.enabled = true;
            }
        }
    }

    private void PlayNow()
    {
        // The mask goes up before the animations and comes down only when t_Open finishes, so a
        // prize cannot be skipped mid-animation.
        _fui.m_mask.visible = true;
        animator.Play("gain", 0, 0);   
        ConstomStartParticles();
        _fui.t_Open.Play(delegate
        {
            _fui.m_mask.visible = false;
        });
        ShowIcon();      
    }

    IEnumerator PlayDelay()
    {
        yield return new WaitForSeconds(0.5f);
        _fui.m_mask.visible = false;
    }


    private void ShowIcon()
    {
        // value1 is used as the currency type for the icons and value2 as the count shown.
        AwardInfoPO po = AwardIdList[aIndex];
        int type = po.value1;
        bool isUpgrade = SingletonManagerBase<PlayerManager>.GetInstance().IsPlayerUpgrade((Currency)po.value1);
        List<string> icon = SingletonManagerBase<PlayerManager>.GetInstance().GetUpgradeIconName((Currency)po.value1);
        _fui.m_xiaotanchuang.m_levelUpdate.visible = isUpgrade;
        // The upgrade icon is set only when IsPlayerUpgrade holds; otherwise the level badge is
        // hidden and the icon is left as it was.
        if (isUpgrade)
        {
            _fui.m_xiaotanchuang.m_com_icon.m_icon.icon = UIPackage.GetItemURL(icon[0], icon[1]); ;
        }
        CurrencyInfoPO sp = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(type);
        _fui.m_xiaotanchuang.m_icon_tubiao.icon = UIPackage.GetItemURL(sp.btnIconName[0], sp.btnIconName[1]);
        _fui.m_xiaotanchuang.m_Text_shuliang.text = po.value2.ToString();
        // Each prize is granted and the egg data saved as soon as the prize is shown, not all
        // together at the end.
        Gain(); 
        Debug.Log(string.Format("type:{0},num:{1}", AwardIdList[aIndex].value1, AwardIdList[aIndex].value2));
    }

    private void Gain()
    {
        SingletonManagerBase<AwardManager>.GetInstance().Award(AwardIdList[aIndex]);
        UserDataManager.GetInstance().SaveEgg();
    }

    private void AddNormalRandom()
    {      
        List<int> na = po.normalboxPrizeList;
        List<float> nap = po.normalboxPrizeListProb;
        List<int> nda = po.normalboxDiamondList;
        List<float> ndap = po.normalboxDiamondListProb;
        // The list is rebuilt on every restart, and the diamond prize goes in first, so it is
        // always at index 0.
        AwardIdList.Clear();
        AddRandomDiamond(RandomItem(nda, ndap));
        AddRandomItem(RandomItem(na, nap), na, nap);     
    }


    private int RandomItem(List<int> list,List<float> listp)
    {
        // The weight list picks the index, so the prize list and the weight list must line up
        // entry by entry.
        return list[Inder(listp)];
    }
    private void AddRandomDiamond(int awardId)
    {
        Debug.Log("AddDiamond=>awardId:" + awardId);
        AwardInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
        if (!AwardIdList.Exists(o=>o.value1==inf.value1))
        {
            AwardIdList.Add(inf);           
        }
    }
    private void AddRandomItem(int awardId,List<int> list, List<float> listp)
    {
        Debug.Log("AddRandom=>awardId:"+awardId);
        // Stops at three prizes. Otherwise it draws again and recurses while a new value1 can still
        // be drawn, skipping duplicate value1 and stopping on an id with no prototype.
        if (AwardIdList.Count >= 3)
        {            
            for (int i = 0; i < AwardIdList.Count; i++)
            {
                print("result:" + AwardIdList[i].id);
            }
            return;
        }
        AwardInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
        if (inf == null)
        {
            Debug.Log("awardId:"+awardId+" is null");
            return;
        }
        if (!AwardIdList.Exists(o => o.value1 == inf.value1))
        {
            AwardIdList.Add(inf);
        }
        if (CanAddMore(list, listp))
        {
            AddRandomItem(RandomItem(list,listp),list,listp);
        }
    }

    private bool CanAddMore(List<int> list, List<float> listp)
    {
        // True while some entry with a positive weight has no prototype or has a value1 not yet
        // listed; for weights [0, 5] where entry 1's value1 is already listed, it returns false
        // and the drawing stops.
        for (int i = 0; i < list.Count && i < listp.Count; i++)
        {
            if (listp[i] <= 0) continue;
            AwardInfoPO p = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(list[i]);
            if (p == null || !AwardIdList.Exists(o => o.value1 == p.value1))
            {
                return true;
            }
        }
        return false;
    }

    private int Inder(List<float> ProbabilityValue)
    {
        float total = 0;
        for (int i = 0; i < ProbabilityValue.Count; i++)
        {
            total += ProbabilityValue[i];
        }
        // Walks the cumulative weights: with weights [1, 3] the total is 4, so rd 0.5 gives index
        // 0, and rd 2.2 becomes 1.2, which is under 3, giving index 1.
        float rd = Random.Range(0, total);
        for (int i = 0; i < ProbabilityValue.Count; i++)
        {
            if (rd < ProbabilityValue[i])
            {
                return i;
            }
            else
            {
                rd -= ProbabilityValue[i];
            }
        }
        // Reached when rd lands exactly on the total, which Random.Range can return for floats, or
        // when every weight is zero; the last index is used.
        return ProbabilityValue.Count - 1;
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_EggUI_Open _fui = UI_EggUI_Open.CreateInstance();
        GRoot.inst.AddChild(_fui);
        FUIWindow_EggUI_OpenVO ui_view = _fui.displayObject.gameObject.AddComponent<FUIWindow_EggUI_OpenVO>();
        ui_view.SetWindow(_fui);
        return ui_view;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_EggUI_Open)window;
    }
}
