using UnityEngine;

/// <summary>
/// Keeps the player's shadow on the ground or obstacle below pointRaycast, looking only at the
/// layers in colliderAllow. The shadow is hidden while nothing is below.
/// </summary>
public class ShadowFixed : MonoBehaviour
{
	private const string SHADOW_NAME = "Shadow";
	private const float RAYCAST_DISTANCE = 50f;
	private const float SHADOW_OFFSET_Y = 0.02f;

	public int colliderAllow;
	public GameObject pointRaycast;
	private Transform _shadow;

	void Awake()
	{
		_shadow = transform.Find(SHADOW_NAME);
		if (_shadow == null)
		{
			_shadow = new GameObject(SHADOW_NAME).transform;
			_shadow.parent = transform;
		}
	}

	void LateUpdate()
	{
		if (pointRaycast == null)
		{
			return;
		}
		Vector3 point = pointRaycast.transform.position;
		RaycastHit hit;
		bool isHit = Physics.CapsuleCast(point, point, 0.1f, Vector3.down, out hit, RAYCAST_DISTANCE, colliderAllow);
		_shadow.gameObject.SetActive(isHit);
		if (isHit)
		{
			_shadow.position = new Vector3(point.x, hit.point.y + SHADOW_OFFSET_Y, point.z);
		}
	}

	/// <summary>
	/// Stops following and puts the shadow back under the player, for a pooled player to reuse.
	/// </summary>
	public void Dispose()
	{
		pointRaycast = null;
		_shadow.localPosition = Vector3.zero;
		_shadow.gameObject.SetActive(true);
	}
}
