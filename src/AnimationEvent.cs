/*
 * Forwards an animation event's name as a notification through the default notification center.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{
    public void ToAnimationEvent(string eventName)
    {
        NotificationCenter.DefaultCenter().PostNotification(eventName);
    }  
}
