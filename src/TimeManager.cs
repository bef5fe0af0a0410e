/*
 * Wraps Time.timeScale and can ease it between two values with DOTween; setting TimeScale directly
 * cancels any running ease.
 */
using UnityEngine;
using System.Timers;
using DG.Tweening;

public class TimeManager : SingletonManagerBase<TimeManager>
{
    public float TimeScale {
        get {
            return Time.timeScale;
        }
        set
        {
            Time.timeScale = value;
            if (_tweener != null)
            {
                _tweener.Kill();
                _tweener = null;
            }
        }
    }

    private Tweener _tweener;

    public void DoTimeScale(float start, float end, float time)
    {
        TimeScale = start;
        // Assigning start first kills any earlier tween; SetUpdate(true) runs this one on unscaled
        // time, so it keeps moving as timeScale nears 0.
        _tweener = DG.Tweening.DOTween.To(() => { return start; },
            r => Time.timeScale = r, 
            end, time).SetEase(Ease.InQuad).SetUpdate(true);
    }

}
