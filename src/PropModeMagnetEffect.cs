/*
 * Adds a child effect, bound at index 1, that is shown for half a second whenever the subscribed
 * notification arrives. ReStart subscribes and DestoryThis unsubscribes, so the subscription lasts
 * from restart until release.
 */
using UnityEngine;

public class PropModeMagnetEffect : PropModeEffectBase
{
    private EffectBase childEffect;
    
    private bool isShow;
    private float _showTime;

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
        Transform t;
        dllManager.BindingCompent(_thisTransform, 1, out t);
        childEffect = BXMonoUtil.GetOrAddComponent<EffectBase>(t);
    }

    public override void ReStart(bool isTargetRotation = true)
    {
        base.ReStart(isTargetRotation);
        isShow = false;
        childEffect.StopParticles();
        NotificationCenter.DefaultCenter().AddObserver(this, NotifShowChildEffect, "g_p_m_c_e");
    }

    public override void DestoryThis()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        base.DestoryThis();
    }

    protected override void Update()
    {
        base.Update();
        if (isShow)
        {
            _showTime -= Time.deltaTime;
            if (_showTime < 0)
            {
                childEffect.StopParticles();
                isShow = false;
            }
        }
    }

    private void NotifShowChildEffect(Notification notif)
    {
        // Notifications that arrive while the child is already showing are ignored and do not
        // extend the 0.5 second window.
        if (!isShow)
        {
            _showTime = 0.5f;
            isShow = true;
            childEffect.StartParticles();
        }
    }
}
