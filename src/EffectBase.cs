/*
 * A pooled visual effect that can follow a target each frame, switches emission on and off for its
 * child particle systems, and returns itself to EffectPoolManager once its configured lifetime has
 * passed. The pool manager sets Inf when it spawns the effect through SpawnEffectBase. ReStart
 * clears the destroyed flag and the timer so a reused instance starts fresh, and DestoryThis hands
 * the instance back to the pool.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class EffectBase : DynamicScriptBase
{
    #region Private 变量定义

    private EffectInfoPO _inf;
    private bool isUnDeltaTime;
    private float _timeDelayTime;
    /// <summary>
    /// Collected once in AwakeBase; particle systems on children that are inactive at that moment
    /// are not included.
    /// </summary>
    private ParticleSystem[] _particles;
    #endregion

    public EffectInfoPO Inf
    {
        get
        {
            return _inf;
        }
        set
        {
            _inf = value;
        }
    }

    #region 引用
    public Transform _target;
    public Transform Target
    {
        set
        {
            _target = value;
        }
    }

    #endregion

    #region public方法

    public bool AutoRelease = true;
    public bool isDestory;
    /// <summary>
    /// When false, the effect copies only the target's position and keeps its own rotation.
    /// </summary>
    public bool isTargetRotation = true;
    /// <summary>
    /// 再次开始
    /// params Target 目标点
    /// </summary>
    public virtual void ReStart(bool isTargetRotation = true)
    {
        isDestory = false;
        this.isTargetRotation = isTargetRotation;
        _timeDelayTime = 0.0f;
        StartParticles();
    }

    protected override void AwakeBase()
    {
        _thisTransform = transform;
        _particles = GetComponentsInChildren<ParticleSystem>();
    }

    public void StartParticles()
    {
        if (_particles == null)
        {
            return;
        }
        for (int i = 0; i < _particles.Length; i++)
        {
            var particle = _particles[i];
            // Setting enabled on the emission module changes the live particle system. Particles
            // already alive finish normally; only new emission stops or starts.
            var emission = particle.emission;
            if (!emission.enabled)
            {
                emission.enabled = true;
            }
        }
    }

    public void StopParticles()
    {
        if (_particles == null)
        {
            return;
        }
        for (int i = 0; i < _particles.Length; i++)
        {
            var particle = _particles[i];
            var emission = particle.emission;
            if (emission.enabled)
            {
                emission.enabled = false;
            }
        }
    }

    public void ConstomStartParticles()
    {
        if (_particles == null)
        {
            return;
        }

        for (int i = 0; i < _particles.Length; i++)
        {
            var particle = _particles[i];
            // Play is also called here, so systems that were stopped start again instead of only
            // resuming emission.
            particle.Play();
            var emission = particle.emission;
            if (!emission.enabled)
            {
                emission.enabled = true;
            }
        }
    }

    public void ConstomStopParticles()
    {
        if (_particles == null)
        {
            return;
        }
        for (int i = 0; i < _particles.Length; i++)
        {
            var particle = _particles[i];
            var emission = particle.emission;
            if (emission.enabled)
            {
                emission.enabled = false;
            }
        }
    }

    private void Update()
    {
        if (_target != null)
        {
            _thisTransform.position = _target.position;
            if (isTargetRotation)
            {
                _thisTransform.rotation = _target.rotation;
            }
        }

        // Target following still runs when auto release is off. A lifeTime of 0 means the effect
        // stays until something calls DestoryThis.
        if (!AutoRelease || _inf == null || _inf.lifeTime == 0)
        {
            return;
        }
        if (isUnDeltaTime)
        {
            _timeDelayTime += Time.unscaledDeltaTime;
        }
        else
        {
            _timeDelayTime += Time.deltaTime;
        }

        // With lifeTime 1.5 at 60 fps, the total first exceeds 1.5 seconds around frame 91, and
        // the effect is released then.
        if (_timeDelayTime > _inf.lifeTime)
        {
            DestoryThis();
        }
    }

    public virtual void DestoryThis()
    {
        // Prevents despawning the same instance twice; ReStart clears the flag when the pool
        // reuses the instance.
        if (isDestory)
        {
            return;
        }
        isDestory = true;
        _timeDelayTime = 0;
        StopParticles();
        EffectPoolManager.GetInstance().Despawn(_thisTransform);
    }
    #endregion
}
