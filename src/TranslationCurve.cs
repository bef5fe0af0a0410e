using UnityEngine;

/// <summary>
/// Upward speed during a lane change, scaled by the player's jump power: it keeps the player
/// pressed down as gravity does while running.
/// </summary>
public class TranslationCurve : SingletonManagerBase<TranslationCurve>
{
	public AnimationCurve curve = new AnimationCurve(new Keyframe(0f, -1.2f), new Keyframe(1f, -1.2f));
}
