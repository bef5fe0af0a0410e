/*
 * Flies a ball along a falling arc to a target point and runs a callback when it arrives.
 * StartMove sets the start position, flight time and arc height and clears _guard. Update then
 * steers the ball each frame until it is within ballRadius of its aim point, calls the callback
 * once and sets _guard again.
 */
using UnityEngine;
using System;

public class FootBall : MonoBehaviour
{
	public const string FOLLOW_RUN = "FollowRun";
	public const string SLIDE_RUN = "SlideRun";
	public const string STAND_JUMP = "StandJump";
	public const string ROLL_JUMP = "RollJump";
	public const string BACK_JUMP = "BackJump";
	public const string LEFT_LANE = "LeftLane";
	public const string RIGHT_LANE = "RightLane";
	public const string TO_SHOOT = "ToShoot";

	public float ballRadius = 5f; //球半徑
	public float speed = 5; //飛行速度
	public float elevation = 2f; //最大高度
	public float falloffRange = 1f; //飛行弧線與擊球方向離球的距離成反比

	private float _eta = 1; //飛球時間
	private float _effElevation = 1; //實際飛行高度

	private float _shootTime;

	private Vector3 _offsetPos = Vector3.zero;
	public bool _guard = true;

	private Vector3 _targetPos;

	protected Animator _animator;
	protected PlayerController _player;
	protected Transform _thisT;
	private Action _action;
	private void Awake()
	{
		_animator = this.GetComponentInChildren<Animator>();
		_player = PlayerManager.GetInstance().GetPlayerCtrl();
		_thisT = this.transform;
	}

	private void Update()
	{
		if (_guard) return;
		ArcMove();
	}

	public void PlayAnimation(string p, bool isTrigger = true, bool value = true)
	{
		if (!isTrigger)
		{
			_animator.SetBool(p, value);
		}
		else
		{
			_animator.SetTrigger(p);
		}
	}
	public void PlayAnimation(string name)
	{
		_animator.Play(name);
	}

	public void StartMove(Vector3 original, Vector3 targetPos, Action action)
	{
		_action = action;
		_targetPos = targetPos;
		_thisT.position = original;
		_shootTime = Time.time;
		float dist = Vector3.Distance(original, targetPos);
		_eta = dist / speed;
		// Arc height grows with distance: with falloffRange 1, a 0.5 shot gets no arc, a 1.0 shot
		// gets half of elevation, and a shot of 1.5 or more gets the full 2.
		_effElevation = elevation * Mathf.Clamp((dist - falloffRange * 0.5f) / falloffRange, 0f, 1f);
		_guard = false;
	}

	private void ArcMove()
	{
		// The aim point starts _effElevation above the target and sinks linearly onto it as flight
		// time runs out. A 10 unit shot at speed 5 has _eta 2, so after 1 s the aim is half that
		// height above the target.
		float curParFlyTime = Mathf.Min((Time.time - _shootTime) / (_eta), 1);
		_offsetPos.Set(0f, 1 - curParFlyTime, 0f);
		_offsetPos *= _effElevation;

		Vector3 lookAtVector = (_targetPos + _offsetPos - _thisT.position).normalized;
		_thisT.LookAt(_thisT.position + lookAtVector);
		float distance = Vector3.Distance(_targetPos + _offsetPos, _thisT.position);
		if (distance > ballRadius)
		{
			// The step is capped at the remaining distance so the ball does not pass the aim
			// point.
			_thisT.Translate(lookAtVector * Mathf.Min(Time.deltaTime * speed, distance), Space.World);
		}
		else
		{
			if (_action != null)
			{
				_action();
			}
			_action = null;
			_guard = true;
		}
	}
}
