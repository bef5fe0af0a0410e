using UnityEngine;

/// <summary>
/// Upward speed of a jump over time, scaled by the player's jump power: it rises, turns down at
/// 0.3 s and then falls at the speed that gravity gives on the ground.
/// </summary>
public class JumpCurve : SingletonManagerBase<JumpCurve>
{
	public AnimationCurve curve = new AnimationCurve(new Keyframe(0f, 1.2f), new Keyframe(0.3f, 0f), new Keyframe(0.6f, -1.2f));
}
