/*
 * Replays every particle system, legacy Animation and Animator under this object, either looping
 * or once. Start plays once, and both modes are available from the component's context menu.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour
{
    void Start()
    {
        PlayOnce();
    }

    [ContextMenu("Play Loop")]
    public void PlayLoop()
    {
        // Passing true includes inactive children.
        ParticleSystem[] particles = this.GetComponentsInChildren<ParticleSystem>(true);
        foreach(var particle in particles)
        {
            particle.loop = true;
            particle.Play();
        }

        // Loop mode does not restart Animators.
        Animation[] animations = this.GetComponentsInChildren<Animation>(true);
        foreach(var animation in animations)
        {
            animation.wrapMode = WrapMode.Loop;
            animation.Play();
        }
    }

    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        ParticleSystem[] particles = this.GetComponentsInChildren<ParticleSystem>(true);
        foreach(var particle in particles)
        {
            particle.loop = false;
            particle.Play();
        }

        Animation[] animations = this.GetComponentsInChildren<Animation>(true);
        foreach(var animation in animations)
        {
            animation.wrapMode = WrapMode.Once;
            animation.Play();
        }

        Animator[] animators = this.GetComponentsInChildren<Animator>(true);
        foreach(var animator in animators)
        {
            // Turning the GameObject off and on resets its Animator to the default state,
            // replaying it from the start.
            animator.gameObject.SetActive(false);
            animator.gameObject.SetActive(true);
        }
    }
}
