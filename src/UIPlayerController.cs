///<summary>
///文件 : 家园界面角色动作管理类

using UnityEngine;

/// <summary>
/// Drives a home-screen hero model: its animator, the stump object, level-up particles, and the
/// rotation of an "Offset" child.
/// </summary>
public class UIPlayerController : DynamicScriptBase
{
    public const string HERO_ACTION_FREE = "hero_free";
    public const string HERO_ACTION_HERO_WIN = "hero_win";
    public const string HERO_ACTION_HERO_BUILD2 = "hero_build2";
    public const string HERO_ACTION_HERO_FLAUNT_BUILD = "hero_flaunt_build";
    public const string HERO_ACTION_BUILD_LOOK = "hero_build_look";

    public const string HERO_SETTRIGGER_UI_SELECT     = "ui_select";
    public const string HERO_SETTRIGGER_UI_DETERMINE = "ui_determine";

    private Animator _animator;
    private Transform _muchui;
    private ParticleSystem[] _heroLevelUps;

    private Transform _offset;

    public float freeTimeScale = 1f;

    protected override void BindingCompent(DllManager dllManager)
    {
        // Components are bound by slot index 0–2. The third is used only to gather its child
        // particle systems.
        dllManager.BindingCompent<Animator>(_thisTransform, 0, out _animator);
        dllManager.BindingCompent<Transform>(_thisTransform, 1, out _muchui);
        Transform heroLevelUp;
        dllManager.BindingCompent<Transform>(_thisTransform, 2 , out heroLevelUp);

        // The rotation methods need a direct child named Offset.
        _offset = _thisTransform.Find("Offset");

        _heroLevelUps = heroLevelUp.GetComponentsInChildren<ParticleSystem>();
        //先停止一切特效
        ConstomStopParticles();
    }

    /// <summary>
    /// 还原偏移四元数
    /// </summary>
    public void ResetOffsetRotation()
    {
        _offset.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// 设置偏移四元数
    /// </summary>
    public void SetOffsetRotation(Vector3 eulerangles)
    {
        _offset.localEulerAngles = eulerangles;        
    }

    /// <summary>
    /// 播放自定义级特效
    /// </summary>
    public void ConstomStartParticles()
    {
        // Null until binding has run, in which case start and stop do nothing.
        if (_heroLevelUps == null)
            return;
        for (int i = 0; i < _heroLevelUps.Length; i++)
        {
            ParticleSystem ps = _heroLevelUps[i];
            ps.Play();
            // emission is a struct handle, but Unity's module setters write through to the
            // particle system.
            var emission = ps.emission;
            if(!emission.enabled)
                emission.enabled = true;
        }
    }
    /// <summary>
    /// 停止播放自定义级特效
    /// </summary>
    public void ConstomStopParticles()
    {
        if (_heroLevelUps == null)
            return;
        for (int i = 0; i < _heroLevelUps.Length; i++)
        {
            ParticleSystem ps = _heroLevelUps[i];
            ps.Stop();
            var emission = ps.emission;
            if (emission.enabled)
                emission.enabled = false;
        }
    }

    protected override void AwakeBase()
    {
        base.AwakeBase();
    }
    ///<summary>
    ///显示隐藏木墩
    public void ShowMuchui(bool isActivie = true)
    {
        _muchui.gameObject.SetActive(isActivie);
    }

    ///设置动作
    ///非循环动作isRePlay必须为true
    public void SetAniBoolParam(string name, bool value)
    {
        _animator.SetBool(name, value);
    }

    public void SetAniActionName(string name, bool isRePlay = false)
    {
        // NegativeInfinity keeps the current time if the state is already playing, while 0
        // restarts it. That is why one-shot actions need isRePlay true. Layer -1 plays the first
        // state with that name.
        _animator.Play(name, -1, isRePlay ? 0f : float.NegativeInfinity);
    }

    public void SetAniActionName(string name , float normallTime)
    {
        _animator.Play(name, -1, normallTime);
    }

    public void SetTrigger(string triggerName)
    {
        _animator.SetTrigger(triggerName);
    }
    ///检测指定动作是否正在播放
    public bool IsActionPlay(string name)
    {
        // Checks only the current state of layer 0, not the target of a transition in progress.
        return _animator.GetCurrentAnimatorStateInfo(0).IsName(name);
    }

    public void RandomFreeActionSpeed()
    {
        // Random value in the range 0.5 to 1, stored for other code to read.
        freeTimeScale = Random.Range(0.5f, 1f);
    }
    #region update

    /// <summary>
    /// 未使用，暂时没配置UI相机角度
    /// </summary>
    void FixedUpdate()
    {
    }

    #endregion
}
