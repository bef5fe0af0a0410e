using UnityEngine;

/// <summary>
/// The plane of a flight, spawned as an effect under the player. Its animator shows take-off,
/// flight and damage; once damaged it leaves the player and drops away until it is despawned.
/// </summary>
public class PlaneControl : MonoBehaviour
{
	private const string ANI_START = "plane_start";
	private const string ANI_FLY = "plane_fly";
	private const string ANI_DAMAGE = "plane_damage";
	private static readonly Vector3 DAMAGE_MOVE_SPEED = new Vector3(0f, -6f, 12f);

	private Animator _animator;
	private bool _isDamageMove;

	void Awake()
	{
		_animator = GetComponentInChildren<Animator>();
	}

	public void StartPlane()
	{
		_isDamageMove = false;
		Play(ANI_START);
	}

	public void FlyPlane()
	{
		Play(ANI_FLY);
	}

	public void DamagePlane()
	{
		Play(ANI_DAMAGE);
	}

	public void DamageMove()
	{
		transform.SetParent(null);
		_isDamageMove = true;
	}

	/// <summary>
	/// Stops the plane and returns it to the effect pool; a second call does nothing.
	/// </summary>
	public void DespawnAll()
	{
		_isDamageMove = false;
		GetComponent<EffectBase>().DestoryThis();
	}

	private void Play(string name)
	{
		if (_animator != null)
		{
			_animator.Play(name);
		}
	}

	void Update()
	{
		if (_isDamageMove)
		{
			transform.position += DAMAGE_MOVE_SPEED * Time.deltaTime;
		}
	}
}
