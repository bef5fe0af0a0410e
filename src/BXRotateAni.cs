using UnityEngine;

/// <summary>
/// Spins its object around the local Y axis at _angle_y degrees a second, from startAngle.
/// </summary>
public class BXRotateAni : MonoBehaviour
{
	public float _angle_y;
	public float startAngle;

	void Update()
	{
		startAngle = (startAngle + _angle_y * Time.deltaTime) % 360f;
		transform.localRotation = Quaternion.Euler(0, startAngle, 0);
	}
}
