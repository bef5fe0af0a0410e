using UnityEngine;

/// <summary>
/// Camera shake as an offset that CameraController adds to its position each frame. A shake starts
/// at its full power and fades out over its time.
/// </summary>
public class CameraShakeController : SingletonManagerBase<CameraShakeController>
{
	private float _shakePower;
	private float _shakeTime;
	private float _timeLeft;

	public void ShakeStagger()
	{
		Shake(0.15f, 0.3f);
	}

	public void ShakeLose3()
	{
		Shake(0.4f, 0.5f);
	}

	private void Shake(float power, float time)
	{
		_shakePower = power;
		_shakeTime = time;
		_timeLeft = time;
	}

	/// <summary>
	/// Advances the shake by this frame's time and returns its offset, zero once it is over.
	/// </summary>
	public Vector3 UpdateShakeController()
	{
		if (_timeLeft <= 0)
		{
			return Vector3.zero;
		}
		_timeLeft -= Time.deltaTime;
		float power = _shakePower * Mathf.Clamp01(_timeLeft / _shakeTime);
		return new Vector3(Random.Range(-power, power), Random.Range(-power, power), 0);
	}
}
