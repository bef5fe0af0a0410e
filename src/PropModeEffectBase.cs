/*
 * An effect that tints its mesh's emission color to show that a state's time is running out.
 * Update takes the BufferState passed to SetBufferState and computes the remaining time as
 * durationTime minus timeCount. In the last two seconds it starts a looping DOTween blink, and
 * when more time remains it fades back to the normal color.
 */
using
    DG.Tweening;
using UnityEngine;

public class PropModeEffectBase : EffectBase
{
    // 正常状态下的颜色值
    private static readonly Color noramlGoldColor=new Color(0.084f, 0.084f, 0.084f);
    
    // 闪烁状态下的颜色值
    private static readonly Color blinkGoldColor=new Color(0.594f,0.594f,0.594f);
    
    private MeshRenderer _meshRenderer;
    // 状态信息
    private BufferState _state;

    // 是否是闪烁
    private bool isBlink;

    public override void ReStart(bool isTargetRotation = true)
    {
        isBlink = false;
        base.ReStart(isTargetRotation);
        MeshRandererDoColor(isBlink,0);
    }

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
        dllManager.BindingCompent(_thisTransform, 0, out _meshRenderer);
    }

   

    public void SetBufferState(BufferState state)
    {
        _state = state;
    }

    private void MeshRandererDoColor(bool blink, float time)
    {
        // Kills any running tween without completing it, so a blink loop and a fade never compete
        // for the color. Accessing material gives this renderer its own material instance.
        _meshRenderer.material.DOKill(false);
        if (blink)
        {
            _meshRenderer.material.DOColor(blinkGoldColor, "_EmissionColor", time).SetLoops(-1);
        }
        else if (time == 0)
        {
            _meshRenderer.material.SetColor("_EmissionColor" , noramlGoldColor);
        }
        else
        {
            _meshRenderer.material.DOColor(noramlGoldColor, "_EmissionColor", time);
        }
    }

    protected virtual void Update()
    {
        // With durationTime 10 and timeCount 8.5, 1.5 seconds remain and blinking starts. The
        // isBlink flag makes each switch start only one tween.
        var d = (_state.durationTime - _state.timeCount);
        if (d < 2)
        {
            if (!isBlink)
            {
                isBlink = true;
                MeshRandererDoColor(isBlink, 0.2f);
            }
        }
        else
        {
            if (isBlink)
            {
                isBlink = false;
                MeshRandererDoColor(isBlink, 0.1f);
            }
        }
    }
}
