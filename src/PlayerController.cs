/*
 * Runs the hero of a lane-based runner. A StateMachine of PlayerEntity states is stepped from
 * Update and FixedUpdate, and those states call back into the Start/Update/End and Is... methods
 * here to run, change lane, jump, slide, fly, parachute and die. On each movement step the target
 * lane, the jump curve, gravity and the forward distance are combined into one
 * CharacterController.Move call. Ground and obstacle checks then sort any hit by its direction in
 * local space, and the result becomes a stagger, a helmet revive or a game over. Trigger contacts
 * with terrain objects collect coins, props, eggs and events, which feed buffers, tasks, currency
 * and UI notifications. Swipes reach the state machine as telegrams, and during the teaching game
 * the run pauses until the requested move is made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pellatia;
using UnityEngine;

/// <summary>
/// 主角逻辑控制
/// </summary>
public class PlayerController : DynamicBaseGameEntity
{
	#region 动画参数

	//空中进入开始游戏	
	public const string TRIGGER_SPECIAL_FREE_1 = "free_to_free1";
	public const string TRIGGER_SPECIAL_FREE_2 = "free_to_free2";
	public const string TRIGGER_SPECIAL_FREE_3 = "free_to_free3";
	
	//踢球
	public const string TRIGGER_TO_SHOOT = "ToShoot";
	
	/// <summary>
	/// Animator trigger and state names are matched by string only, in SetTrigger, Play and IsName.
	/// A misspelt value is not caught when the code compiles and shows up only at run time.
	/// </summary>
	public const string hero_jump_to_over = "hero_jump_to_over";
	public const string hero_shovel_to_run = "hero_shovel_to_run";
	public const string hero_setdown_to_run = "hero_setdown_to_run";
	public const string hero_down_to_run = "hero_down_to_run";
	public const string hero_stagger_to_run = "hero_stagger_to_run";
	public const string hero_fly_to_run = "hero_fly_to_run";
	public const string hero_free_to_run = "hero_free_to_run";
	public const string hero_start_to_run = "hero_start_to_run";
	
	//animation-action
	public const string ACTION_HERO_RUN = "hero_run";				//主角跑步
	public const string ACTION_HERO_MOVE_LEFT = "hero_run_left";	//主角左侧跑
	public const string ACTION_HERO_MOVE_RIGHT = "hero_run_right";	//主角右侧跑
	public const string ACTION_HERO_JUMP = "hero_jump";				//主角跳跃
	public const string ACTION_JUMP_LEFT = "hero_jump_left";		
	public const string ACTION_JUMP_RIGHT = "hero_jump_right";
	public const string ACTION_HERO_JUMP_HELLO = "hero_jump_hello"; 
	public const string ACTION_HERO_JUMP_ROLL1 = "hero_jump_roll1"; 
	public const string ACTION_HERO_JUMP_ROLL2 = "hero_jump_roll2"; 
	public const string ACTION_HERO_JUMP_SETDOWN = "hero_jump_setdown";
	public const string ACTION_HERO_DOWN = "hero_down";				//主角铲球
	public const string ACTION_HERO_SHOVEL = "hero_shovel";			//主角带球滑铲

	public const string ACTION_HERO_TRIP = "hero_trip";				//主角绊倒

	public const string ACTION_HERO_STAGGER_L = "hero_stagger_l";	//主角偏左侧撞障碍物
	public const string ACTION_HERO_STAGGER_R = "hero_stagger_r";	//主角偏右侧撞障碍物

	public const string ACTION_HERO_LOSE1_01 = "hero_lost1_01";
	public const string ACTION_HERO_LOSE1_02 = "hero_lost1_02";

	public const string ACTION_HERO_LOSE2 = "hero_lost2";			//主角撞死
	public const string ACTION_HERO_LOSE3 = "hero_lost3";			//主角撞死(和lose2的动作相反)
	public const string ACTION_HERO_LOSE4 = "hero_lost4";			//主角落水
	public const string ACTION_HERO_DRIVE_TAKEOFF = "hero_drive";	//主角开飞机

	public const string ACTION_HERO_FLAY_LEFT = "hero_flay_left";		//飞行向左
	public const string ACTION_HERO_FLAY_RIGHT = "hero_flay_right";		//飞行向右
	public const string ACTION_HERO_FLAY_FALL = "hero_flay_fall";		//飞行后飞机坠毁
	public const string ACTION_HERO_PARACHUTE = "hero_parachute";		//主角降落伞
	public const string ACTION_HERO_PARACHUTE_LEFT = "hero_flay_land_l";	//主角向左伞降
	public const string ACTION_HERO_PARACHUTE_RIGHT = "hero_flay_land_r";	//主角向右伞降

	public const string ACTION_HERO_FREE = "hero_free";
	public const string ACTION_HERO_START = "hero_strat";

	public const string HERO_ACTION_HERO_BUILD3 = "hero_build3";	//主角立正看场景动作
	public const string ACTION_HERO_MOVEL = "hero_mover";
	public const string ACTION_HERO_MOVER = "hero_movel";
	public const string ACTINO_HERO_DETERMINE = "hero_determine";  //主角开心动作

	public const string TRIGGER_TO_RUN_LEFT = "hero_to_run_left";
	public const string TRIGGER_TO_RUN_RIGHT = "hero_to_run_right";
	public const string TRIGGER_RUN_TO_FLAUNT = "trigger_run_to_flaunt";
	#endregion
	
	#region 变量
	/// <summary>
	/// Only OnDrawGizmos reads this field. CheckCharacterCol declares its own local hit with the
	/// same name, and that local hides this field inside the method.
	/// </summary>
	RaycastHit hit = new RaycastHit();

	public float checkGroundLimit = 0.7f;						//角色主角离地高度小于此值小于此值说明在地上
	public float checkGroupdBoxSize = 0.2f;
	bool heroGrounded = false;
	TypeCollider typeCollider = TypeCollider.top;	
	/// <summary>
	/// The trigger pushes coins it touches into this queue. UpdateColCurrency takes them out one at
	/// a time in arrival order, and each coin takes three Update calls.
	/// </summary>
	Queue<TerrainObject> _colCurrency = new Queue<TerrainObject>();
	
	/// <summary>
	/// Counts down the seconds during which the left or right side cast is ignored after a side
	/// hit. CheckCharacterCol subtracts fixedDeltaTime each time it runs, so the 0.1 it sets blocks
	/// about five 0.02 s steps.
	/// </summary>
	float delayColLeftTime = 0;
	float dealyColRightTime = 0;
	/// <summary>
	/// Each coin sound started in UpdateColCurrency is kept here so that StopSound can release the
	/// ones still playing. StopSound is the only place in this class that empties the list.
	/// </summary>
	List<SoundNode> goldSoundList = new List<SoundNode>();
	/// <summary>
	/// Sound variant index passed to AudioManager.PlaySound. It cycles 0, 1, 2, 3 and then back to
	/// 0.
	/// </summary>
	int soundGoldCount = 0;
	/// <summary>
	/// Chooses one of the two obstacle paths. When it is true, OnControllerColliderHit reports hits
	/// and UpdateCol returns at once; when it is false, the reverse happens.
	/// </summary>
	bool IsUseOnControllerColliderHit = true;
	/// <summary>
	/// Progress (0, 1 or 2) on the coin at the head of _colCurrency; UpdateColCurrency steps
	/// through it.
	/// </summary>
	int state = 0;
	#endregion

	private PlayerInfoPO _curPlayerInf;
	CharacterController character;				//角色控制器
	Animator _animator;

	/// <summary>
	/// Gain used for changing lanes. MoveTo multiplies it by flyMoveSpeed, which is 0.3 on the
	/// ground and 0.2 once take-off ends, giving a factor of 4 or about 2.67 per second.
	/// </summary>
	[SerializeField]
	public float speedMove = 13.333333f;				//左右移动速度s
	/// <summary>
	/// The lane the hero is heading for. IsMoveLeft and IsMoveRight keep it between -1 and 1, and
	/// lane n sits at x = 4n, as IsMoveEnd and CallGameRevive show. It is a float, but MoveLeft and
	/// MoveRight only ever step it by whole numbers.
	/// </summary>
	private float numberLaneNew = 0;				//当前的车道数
	/// <summary>
	/// The lane before the latest MoveLeft or MoveRight. GotoLastLane restores it after a fatal
	/// side hit.
	/// </summary>
	private float lastnumberLane = 0;
	/// <summary>
	/// Distance between neighbouring lane centres. It matches the 4-unit lane positions used in
	/// MoveTo, IsMoveEnd and CallGameRevive.
	/// </summary>
	public const float moveLeftRight = 4;		//换道左右位移值
	const float moveTime = 0.3f;				//换道时间

	/// <summary>
	/// Serialized so it can be set in the Inspector, and also filled from binding slot 0 in
	/// BindingCompent.
	/// </summary>
	[SerializeField]
	private Transform bipRoot;
	public Transform BipRoot
	{
		get{return bipRoot;}
	}
	[SerializeField]
	Transform bipHead;
	public Transform BipHead{
		get{return bipHead;}
		set{bipHead = value;}
	}
	/// <summary>
	/// Provides the effect id that SpwanPlane spawns. SetPlayerPlaneInf must be called before
	/// FlyTakeoffStart, because SpwanPlane reads this field.
	/// </summary>
	PlayerPlaneInfoPO playerPlaneInf;

	#region 状态基
	/// <summary>
	/// Created in Start. Update and FixedUpdate step it without a null check, and Unity calls Start
	/// before either of them on an enabled component.
	/// </summary>
	public StateMachine<PlayerController> mStateMachine;
	#endregion
	
	#region 公用的基础函数

	/// <summary>
	/// 设置动画传递布尔型参数
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void SetAniBoolParam(string name, bool value)
	{
		_animator.SetBool(name,value);
	}
	
	/// <summary>
	/// 直接播放动作
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="isRePlay">If set to <c>true</c> is RePlay.</param>
	public void SetAniActionName(string name , bool isRePlay = false)
	{
		// With isRePlay set, the state restarts at normalized time 0. Otherwise
		// float.NegativeInfinity is passed, which is Animator.Play's own default time argument.
		// Layer -1 lets the Animator pick the layer that holds the named state.
		_animator.Play(name, -1, isRePlay ? 0f : float.NegativeInfinity);
	}

	/// <summary>
	/// 转换触发器参数
	/// </summary>
	/// <param name="name">Name.</param>
	public void SetTrigger(string name)
	{
		_animator.SetTrigger(name);
	}
	
	/// <summary>
	/// 当前动作是否播放中
	/// </summary>
	/// <param name="name">Name.</param>
	public bool IsActionPlay(string name)
	{
		// Checks only the current state of layer 0. While a transition is in progress, the current
		// state info still describes the state being left.
		return _animator.GetCurrentAnimatorStateInfo(0).IsName(name);
	}
	#endregion
	
	#region brick物理检测
	/// <summary>
	/// Ray-based obstacle path. It runs from FixedUpdate only when IsUseOnControllerColliderHit is
	/// false, and it hands any classified hit to ColBarrier.
	/// </summary>
	void UpdateCol()
	{
		if(IsUseOnControllerColliderHit)
			return;
		TypeCollider type = TypeCollider.bottom;
		TerrainObject element = null;
		if(CheckCharacterCol(ref type, ref element))
		{
			ColBarrier(type, element);
		}
	}
	

	//OnControllerColliderHit只用于移动物体检测
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Unity calls this for contacts made during CharacterController.Move. It does the same
		// work as UpdateCol, but from the contact point instead of capsule casts.
		if(!IsUseOnControllerColliderHit)
			return;
		
		GameObject gameObject = hit.collider.gameObject;
		Transform parent2 = null;		
		// Precondition: the hit collider must have both a parent and a grandparent, because the
		// TerrainObject is looked up on the grandparent. Contacts with no TerrainObject, or with
		// no InfPo on it, are dropped.
		parent2  = (hit.collider.transform.parent).parent;			
		
		TypeCollider type ;
		TerrainObject element = parent2.GetComponent<TerrainObject>();
		if(element != null && element.InfPo != null)
		{			
			Vector3 g_point = hit.point;
			// Turns the contact point into the player's local space so that GetTypeCollider can
			// judge up, side and forward against the hero's own axes.
			Vector3 direction = transform.InverseTransformPoint(g_point);
			TypeCollider GType = GetTypeCollider(direction);
			type = GType;
			
			var tag = hit.collider.tag;
			if(type != TypeCollider.bottom)
			{
				// && binds tighter than ||. An IgnoreFrontCol tag therefore skips any contact that
				// is not from below, while colType 1 (IgnoreColBarrier) skips only front hits and
				// the two front corners, A and B.
				if((type == TypeCollider.front || type == TypeCollider.right_CornerB || type == TypeCollider.left_CornerA)
				   && IgnoreColBarrier(element.InfPo) || tag.Equals("IgnoreFrontCol"))
				{
					return;		
				}
				ColBarrier(type, element);
			}
		}
	}
	
	/// <summary>
	/// 检测是否位于地面
	/// </summary>
	private void CheckGrounded()
	{
		// Whether the hero is grounded comes only from CharacterController.isGrounded, which
		// reflects the most recent Move. In FixedUpdate that Move is the one PlayerLRMove has just
		// made.
		int layerMask = 1 << LayerId.Barrier | 1 << LayerId.Terrain;
		bool isOnGround = false;
		float box = (checkGroupdBoxSize * TerrainManagerV3.GameSpeedTimeNow);
		box = box < checkGroupdBoxSize ? checkGroupdBoxSize : box;
		if(!isOnGround)
		{
			isOnGround = character.isGrounded;
		}
		heroGrounded = isOnGround;
		
		// While running, the camera's target height follows the hero only when the hero stands on
		// ground. This keeps the camera steady during jumps and falls.
		if(heroGrounded && GameManager.IsRun()){
			GameManager.SetCameraTargetY(_thisTransform.position.y);
		}
	}	
	/// <summary>
	/// 角色碰撞检测
	/// </summary>
	/// <param name="type">Type.</param>
	bool CheckCharacterCol(ref TypeCollider type, ref TerrainObject element)
	{
		// Casts the controller's capsule forward, left, right, down and back against the Barrier
		// layer. A hit that is close enough is reported through the ref arguments, and false is
		// returned when there is no hit, when no TerrainObject is found, or when the hit is an
		// ignorable front hit.
		bool leftCol = true;
		bool rightCol = true;
		if(delayColLeftTime > 0){
			delayColLeftTime -= Time.fixedDeltaTime;
			leftCol = false;
		}
		if(dealyColRightTime > 0){
			dealyColRightTime -= Time.fixedDeltaTime;
			rightCol = false;
		}
		float barrierLimit = 0.2f;
		RaycastHit hit;
		CharacterController cc = character;
		// Despite its name, col_characterTop is the capsule's lower end point (the centre minus
		// half the height). col_big_top lies one height above it, and the pair are the sphere
		// centres passed to CapsuleCast.
		Vector3 col_characterTop = transform.position + cc.center + Vector3.up * -cc.height * 0.5F;
		Vector3 col_big_top = col_characterTop + Vector3.up * cc.height;
		
		// The front cast starts two radii behind the hero. CapsuleCast does not report colliders
		// it starts inside, so this lets obstacles that already touch the hero still count.
		Vector3 col_h = new Vector3(transform.position.x,transform.position.y,transform.position.z - cc.radius * 2) + cc.center + Vector3.up * -cc.height * 0.5F;
		Vector3 big_h_high = col_characterTop + Vector3.up * cc.height;

		Vector3 col_l = new Vector3(transform.position.x + cc.radius,transform.position.y,transform.position.z ) + cc.center + Vector3.up * - cc.height * 0.5F;
		Vector3 big_h_high_l = col_characterTop + Vector3.up * cc.height;

		Vector3 col_r = new Vector3(transform.position.x - cc.radius,transform.position.y,transform.position.z ) + cc.center + Vector3.up * - cc.height * 0.5F;
		Vector3 big_h_high_r = col_characterTop + Vector3.up * cc.height;
		int layerMask = 1 << LayerId.Barrier;
		bool col = false;
		// The casts form an else-if chain, so only the first cast that reports a hit is judged. If
		// that hit is out of range, col stays false and the later directions are not tried.
		if(Physics.CapsuleCast (col_h,big_h_high, cc.radius, Vector3.forward ,out hit, 10.0f, layerMask)) 
		{
			// Example: the hero moves 0.5 units in a step, so the range is max(1, 0.5 × 2.4) = 1.2
			// and a front hit 1.1 away counts. At low speed the range never drops below 1.
			float front_has_limit = Mathf.Max(1f,TerrainManagerV3.GameSpeedTimeNow * 2.4f);
			if(hit.distance < front_has_limit)
			{
				col = true;
			}		
		}
		else if(Physics.CapsuleCast(col_l,big_h_high_l,cc.radius,Vector3.left, out hit ,10.0f, layerMask))
		{
			if(leftCol && hit.distance < barrierLimit)
			{
				// After a counted side hit, the same side is blind for 0.1 s, so one wall cannot
				// trigger a stagger on every step.
				delayColLeftTime = 0.1f;
				col = true;
			}
		}
		else if(Physics.CapsuleCast(col_r,big_h_high_r, cc.radius,Vector3.right, out hit ,10.0f, layerMask))
		{
			if(rightCol && hit.distance < barrierLimit)
			{
				dealyColRightTime = 0.1f;
				col = true;
			}
		}
		else if(Physics.CapsuleCast (col_characterTop,col_big_top, cc.radius, Vector3.down ,out hit, barrierLimit, layerMask)) 
		{
			col = true;
		}
		else if(Physics.CapsuleCast(col_characterTop,big_h_high,cc.radius,Vector3.back, out hit ,barrierLimit, layerMask))
		{
			col = true;
		}
		
		// A counted hit is classified again from its contact point, so a cast in one direction can
		// still report a corner or bottom type.
		if(col)
		{
			Vector3 g_point = hit.point;
			Vector3 direction = transform.InverseTransformPoint(g_point);
			TypeCollider GType = GetTypeCollider(direction);
			type = GType;

			// Like the contact path, this expects the collider's TerrainObject two transform
			// levels up.
			Transform parent2 = (hit.collider.transform.parent).parent;			
			string tag = hit.collider.tag;
			element = parent2.GetComponent<TerrainObject>();
			if(element == null)
			{
				return false;
			}
			
			// Front and front-corner hits on objects with colType 1, or with the IgnoreFrontCol
			// tag, are dropped here. Side, rear-corner and bottom hits are still reported.
			if(type != TypeCollider.bottom)
			{
				if(type == TypeCollider.front || type == TypeCollider.right_CornerB || type == TypeCollider.left_CornerA)
				{
					if(IgnoreColBarrier(element.InfPo) || tag.Equals("IgnoreFrontCol"))
					{
						return false;		
					}
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Terrain object data with colType 1 makes front and front-corner hits harmless. Any other
	/// colType value is treated as solid.
	/// </summary>
	private bool IgnoreColBarrier(TerrainObjectPO po)
	{
		if(po.colType == 1)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 获取碰撞方向
	/// </summary>
	/// <returns>The type collider.</returns>
	/// <param name="direction">Direction.</param>
	TypeCollider GetTypeCollider(Vector3 direction){
		// Sorts a local contact point into a hit type. Any y below 0.2 is bottom. Otherwise, x
		// between -0.8 and -0.05 is left corner A when z > 0 and corner C otherwise, x between
		// 0.05 and 0.8 gives right corners B or D the same way, x at or beyond ±0.8 is left or
		// right, and |x| ≤ 0.05 is front. Example: (0.3, 1, 0.5) gives right_CornerB.
		TypeCollider type = TypeCollider.front;
		float bottom_col = 0.2f;
		if(direction.y < bottom_col && direction.y > 0){
			type = TypeCollider.bottom;
		}else if(direction.y < bottom_col){
			type = TypeCollider.bottom;
		}else if(direction.x > -0.8f && direction.x < -0.05f){
			if(direction.z > 0){
				type = TypeCollider.left_CornerA;
			}else{
				type = TypeCollider.left_CornerC;
			}
		}else if(direction.x < 0.8f && direction.x > 0.05f){	
			if(direction.z > 0){
				type = TypeCollider.right_CornerB;
			}else{
				type = TypeCollider.right_CornerD;
			}
		}else if(direction.x < -0.05f){
			type = TypeCollider.left;
		}else if(direction.x > 0.05f){
			type = TypeCollider.right;
		}else{
			type = TypeCollider.front;
		}
		
		return type;
	}
	
	/// <summary>
	/// Editor gizmos: a green 1.2-unit line down from one unit above the hero, a ray and a box
	/// using the hit field's distance, and a red capsule drawn ten units ahead of the controller.
	/// </summary>
	void OnDrawGizmos()
	{
		Color oldColor = Gizmos.color;		
		Gizmos.color = Color.green;
		
		Vector3 top = new Vector3(transform.position.x,transform.position.y + 1,transform.position.z);
		Vector3 bottom = new Vector3(top.x,top.y - 1.2f,top.z);
		Gizmos.DrawLine(top, bottom);

		Gizmos.color = oldColor;	  
		Gizmos.DrawRay(_thisTransform.position, Vector3.down * hit.distance);
		Gizmos.DrawWireCube(transform.position + Vector3.down * hit.distance, Vector3.one * checkGroupdBoxSize);
		
		Vector3 col_top = transform.position + character.center + Vector3.up * - character.height * 0.5F;
		bottom = Vector3.forward * 10.0f;
		DrawCapsuleImp(transform.position + bottom,character.center,Vector3.one,2,character.radius,character.height,Color.red);
	}
	
	/// <summary>
	/// Draws a wireframe capsule. direction picks the axis (1 = x, 2 = y, 3 = z), the radius is
	/// scaled by the larger of the other two scale components, and the straight part is height -
	/// 2·radius, clamped at 0. Example: radius 0.5, height 2, scale 1 puts the two rings at ±0.5
	/// from the centre, and the hemispheres reach ±1.
	/// </summary>
	void DrawCapsuleImp(Vector3 pos, Vector3 center, Vector3 scale, int direction, float radius, float height, Color color)
	{
		if(height < 0.0)
		{
			Debug.LogWarning("Capsule height can not be negative!");
			return;
		}
		if(radius < 0.0)
		{
			Debug.LogWarning("Capsule radius can not be negative!");
			return;
		}
		
		Vector3 vector = Vector3.up;
		float num1 = 1f;
		float num3 = 1f;
		switch (direction)
		{
		case 1:
			vector = Vector3.right;
			num3 = Mathf.Abs(scale.x);
			num1 = Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z));
			break;
		case 2:
			vector = Vector3.up;
			num3 = Mathf.Abs(scale.y);
			num1 = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.z));
			break;
		case 3:
			vector = Vector3.forward;
			num3 = Mathf.Abs(scale.z);
			num1 = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
			break;
		}
		float d = num1 * radius;
		height *= num3;
		float num4 = Mathf.Max(height - 2f * d, 0.0f);
		center = new Vector3(center.x * scale.x, center.y * scale.y, center.z * scale.z);
		// Moves pos from the capsule's middle down to the centre of the lower sphere, and adds the
		// scaled centre offset.
		pos = pos - vector.normalized * (num4 * 0.5f + d) + center;
		
		//For point arc
		Color oldColor = Gizmos.color;
		Gizmos.color	= color;
		vector 			= vector.normalized * d;
		// Slerp halfway between a vector and its opposite gives a vector perpendicular to the
		// capsule axis. A cross product gives the second perpendicular, so axis and right span the
		// ring plane.
		Vector3 axis 	= Vector3.Slerp(vector, -vector, 0.5f);
		Vector3 right 	= Vector3.Cross(vector, axis).normalized * d;
		Vector3 pointUp = pos + vector;
		Vector3 pointBase = pos + vector.normalized * (num4 + d);
		
		DrawCircleImp(pointUp,vector,color, d);
		DrawCircleImp(pointBase,vector,color, d);
		
		Gizmos.DrawLine(pointUp - axis, pointBase - axis);
		Gizmos.DrawLine(pointUp + right, pointBase + right);
		Gizmos.DrawLine(pointUp - right, pointBase - right);
		Gizmos.DrawLine(pointUp + axis, pointBase + axis);
		
		Gizmos.DrawLine(pointUp - axis, pointBase - axis);
		// Each hemisphere is drawn as four quarter arcs of 25 segments. The lower cap bends toward
		// -vector and the upper cap toward +vector.
		for(int i = 1; i < 26; ++i)
		{
			Gizmos.DrawLine(pointUp + Vector3.Slerp(right, -vector, (float)(i - 1) / 25f), pointUp + Vector3.Slerp(right, -vector, (float)i / 25f));
			Gizmos.DrawLine(pointUp + Vector3.Slerp(-right, -vector, (float)(i - 1) / 25f), pointUp + Vector3.Slerp(-right, -vector, (float)i / 25f));
			Gizmos.DrawLine(pointUp + Vector3.Slerp(axis, -vector, (float)(i - 1) / 25f), pointUp + Vector3.Slerp(axis, -vector, (float)i / 25f));
			Gizmos.DrawLine(pointUp + Vector3.Slerp(-axis, -vector, (float)(i - 1) / 25f), pointUp + Vector3.Slerp(-axis, -vector, (float)i / 25f));
			
			Gizmos.DrawLine(pointBase + Vector3.Slerp(axis, vector, (float)(i - 1) / 25f), pointBase + Vector3.Slerp(axis, vector, (float)i / 25f));
			Gizmos.DrawLine(pointBase + Vector3.Slerp(-axis, vector, (float)(i - 1) / 25f), pointBase + Vector3.Slerp(-axis, vector, (float)i / 25f));
			Gizmos.DrawLine(pointBase + Vector3.Slerp(right, vector, (float)(i - 1) / 25f), pointBase + Vector3.Slerp(right, vector, (float)i / 25f));
			Gizmos.DrawLine(pointBase + Vector3.Slerp(-right, vector, (float)(i - 1) / 25f), pointBase + Vector3.Slerp(-right, vector, (float)i / 25f));
		}
		
		Gizmos.color = oldColor;
	}
	
	/// <summary>
	/// Draws a ring of the given radius around up from four quarter arcs, each made of 25 line
	/// segments. A zero up vector falls back to Vector3.up, and the Gizmos colour is restored
	/// afterwards.
	/// </summary>
	static void DrawCircleImp(Vector3 center, Vector3 up, Color color, float radius)
	{
		Color oldColor = Gizmos.color;
		Gizmos.color = color;		
		up = (up == Vector3.zero ? Vector3.up : up).normalized * radius;
		Vector3 axix = Vector3.Slerp(up, -up, 0.5f);
		Vector3 outVec = Vector3.Cross(up, axix).normalized * radius;
		for(int i = 1; i < 26; ++i)
		{
			Gizmos.DrawLine(center + Vector3.Slerp(axix, outVec, (float)(i - 1) / 25f), center + Vector3.Slerp(axix, outVec, (float)i / 25f));
			Gizmos.DrawLine(center + Vector3.Slerp(axix, -outVec, (float)(i - 1) / 25f), center + Vector3.Slerp(axix, -outVec, (float)i / 25f));
			Gizmos.DrawLine(center + Vector3.Slerp(outVec, -axix, (float)(i - 1) / 25f), center + Vector3.Slerp(outVec, -axix, (float)i / 25f));
			Gizmos.DrawLine(center + Vector3.Slerp(-outVec, -axix, (float)(i - 1) / 25f), center + Vector3.Slerp(-outVec, -axix, (float)i / 25f));
		}
		Gizmos.color = oldColor;
	}
	
	#endregion
	
	#region trigger
	/// <summary>
	/// 触发器碰撞触发,标识移动物体碰撞
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
	{		
		// Contacts with the Terrain layer are ignored. Any other trigger collider must have a
		// parent and a grandparent, and the grandparent's TerrainObject decides the pickup in
		// ColItem.
		if (other.gameObject.layer == LayerId.Terrain) {
			return;
		}
		Transform t = other.transform.parent.parent;
		TerrainObject obj = t.GetComponent<TerrainObject>();
		if(obj != null)
		{
			ColItem(obj);
		}
	}
	#endregion
	
	/// <summary>
	/// The state machine is stepped even when the game is not running. Movement, grounding and
	/// collision checks run only while running, and in that order, so the checks see this step's
	/// move.
	/// </summary>
	private void FixedUpdate()
	{
		mStateMachine.FixedUpdate();
		if(!GameManager.IsRun()){
			return;
		}
		if(Constant.isUseFixedUpdate){
			PlayerLRMove ();
		}
		CheckGrounded ();
		UpdateCol ();
		// In the air, only the run state is switched to the falling state. Every other state
		// handles its own airborne phase.
		if(!CheckNearGround()){
			
			CheckChangeDownState();			
		}else{
			// Once a jump is on its way down (isJumpDrop) and the hero touches ground, animateJump
			// is cleared early. MoveTo then applies gravity again and the jump state can finish.
			if(mStateMachine.CurrentState == PlayerEntityJump.Instance || mStateMachine.CurrentState == PlayerEntityJumpMoveLeft.Instance
			   || mStateMachine.CurrentState == PlayerEntityJumpMoveRight.Instance){
				if(isJumpDrop){
					animateJump = false;
				}
			}
			// Touching ground in any of these landing states marks the drop as over. IsDropOver,
			// IsSetDownOver and IsCameraTargetY read that flag.
			if( mStateMachine.CurrentState == PlayerEntityDown.Instance
			   || mStateMachine.CurrentState == PlayerEntitySetDown.Instance
			   || mStateMachine.CurrentState == PlayerEntityStagger.Instance
			   || mStateMachine.CurrentState == PlayerEntityStagger.Instance
			   || mStateMachine.CurrentState == PlayerEntityFlyFlayParachute.Instance
			   || mStateMachine.CurrentState == PlayerEntityFlyFlayLandLeft.Instance
			   || mStateMachine.CurrentState == PlayerEntityFlyFlayLandRight.Instance
			   || mStateMachine.CurrentState == PlayerEntityJumpMoveLeft.Instance
			   || mStateMachine.CurrentState == PlayerEntityJumpMoveRight.Instance){
				isDropOver = true;
			}
		}
	}
	
	/// <summary>
	/// 检测是否需要切换下落状态
	/// </summary>
	private void CheckChangeDownState()
	{
		if(mStateMachine.CurrentState == PlayerEntityRun.Instance)
		{
			mStateMachine.ChangeState(PlayerEntityDown.Instance);
		}
	}
	
	public bool IsGrounded()
	{
		return heroGrounded;		
	}
	
	/// <summary>
	/// Returns exactly IsGrounded(); no other test decides it.
	/// </summary>
	private bool CheckNearGround()
	{
		if(IsGrounded())
		{
			return true;
		}
		
		return false;
	}	
	
	#region 检测是否能到拿到物品、障碍
	/// <summary>
	/// 检测是否碰到物品
	/// </summary>
	/// <param name="obj">Object.</param>
	void ColItem(TerrainObject obj)
	{
		// Sorts trigger pickups by the object's objectType. Coins, events and teaching markers are
		// hidden at once and then handled. A roadblock is not hidden and only records task
		// progress. Other types are ignored.
		BIObjectTypeV2 type = (BIObjectTypeV2)obj.InfPo.objectType;

		if(type == Pellatia.BIObjectTypeV2.Currency)
		{
			obj.Hide();
			ColCurrency(obj);
		}
		else if(type == Pellatia.BIObjectTypeV2.Event)
		{
			obj.Hide();
			ColEvent(obj);
		}
		else if (type == Pellatia.BIObjectTypeV2.Roadblock) {
			SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.through, obj.InfPo.id);
		}
		else if(type == BIObjectTypeV2.Teach){
			obj.Hide();
			ColTeach(obj);
		}
	}

	/// <summary>
	/// Spreads each coin over three Update calls: the first adds gold and plays the effect at the
	/// head bone, the second starts a coin sound, and the third records the gold task (and the
	/// flying-gold task while flying) and dequeues the coin. Example: three coins collected
	/// together are finished after nine frames.
	/// </summary>
	void UpdateColCurrency(){
		if(_colCurrency.Count <= 0){
			return;
		}
		TerrainObject obj = _colCurrency.Peek();
		if(state == 0){
			Currency currency = Currency.Gold;
			SingletonManagerBase<GameManager>.GetInstance().AddGameCurrency(currency, obj.CurNumber);
			GameManager.PlayColGoldEffect(bipHead);
			state = 1;
		}else if(state == 1){
			goldSoundList.Add(AudioManager.PlaySound(SoundId.get_gold,soundGoldCount));
			soundGoldCount ++;
			// After the increment, a value of 4 wraps back to 0, so the sound variant cycles 0 to
			// 3.
			if(soundGoldCount > 3){
				soundGoldCount = 0;
			}
			state = 2;
		}else if(state == 2){
			SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.getGold, obj.InfPo.id);
			if(isFly)
			{
				SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.flyGetGold, obj.InfPo.id);
			}
			_colCurrency.Dequeue();
			state = 0;
		}
	}

	/// <summary>
	/// 碰撞到钱
	/// </summary>
	/// <param name="obj">Object.</param>
	void ColCurrency(TerrainObject obj){
		_colCurrency.Enqueue(obj);
	}

	/// <summary>
	/// Teaching markers act only in the teaching game. There they post u_teach_g with the marker's
	/// typeParam, which is received in NotifTeachGame.
	/// </summary>
	void ColTeach(TerrainObject obj){
		if(SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame()){
			GameTeachType type = (GameTeachType)obj.InfPo.typeParam;
			NotificationCenter.DefaultCenter().PostNotification("u_teach_g", type);
		}
	}
	
	/// <summary>
	/// 碰撞到物体
	/// </summary>
	/// <param name="obj">Object.</param>
	void ColEvent(TerrainObject obj)
	{
		// Handles an event object by its typeParam. dataOriginId is read and the object's die
		// delegate runs before the branch. ColTask runs after the branch for every event type.
		BIEventType type = (BIEventType)obj.InfPo.typeParam;
		int dataOriginId = obj.Data.dataOriginId;
		obj.CallThisDieDelegate();
		
		if(type == BIEventType.difficulty)
		{			
			AddDifficultyAction();
		}
		else if(type == BIEventType.Prop_Double)
		{
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Double);
		}
		else if(type == BIEventType.Prop_Helmet)
		{
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Helmet);
		}
		else if(type == BIEventType.Prop_Magnet)
		{
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Magnet);			
		}
		else if(type == BIEventType.Prop_Plane)
		{			
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Plane);
		}
		else if(type == BIEventType.Prop_Double_Score)
		{
			AudioManager.PlaySound(SoundId.score_doubles,0);
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_DoubleScore);
		}
		else if(type == BIEventType.Prop_Add_Firecracker)
		{
			// The integer Random.Range excludes its upper bound, so 2 or 3 firecrackers are added.
			// The UI is told the same number.
			int num = UnityEngine.Random.Range(2, 4);
			SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(Currency.Firecracker, num,false);
			PushGameUIAddCurrencyEvent(Currency.Firecracker, num,false);
		}
		else if(type == BIEventType.Prop_Add_TreasureBox)
		{
			AddEggCurrency(Currency.TreasureBox);
		}
		else if(type == BIEventType.Event_ChangeMap)
		{
			SingletonManagerBase<TerrainManagerV3>.GetInstance().ChangeTunnelTerrain(dataOriginId);
		}
		else if(type == BIEventType.Event_InTunnel)
		{
			// Entering a tunnel sets a lock that makes ColBarrier ignore obstacles, and drops any
			// buffered jump. A hero caught mid-jump is put straight into the run state at y 0.1.
			Constant.isInTunnelLock = true;
			SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetInTunnel();
			EndJumpSwipe();
			if(animateJump){
				SetAniActionName(ACTION_HERO_RUN, false);
				ChangeState (PlayerEntityRun.Instance);
				transform.position = new Vector3(transform.position.x,0.1f,transform.position.z);
			}
		}
		else if(type == BIEventType.Event_OutTunnel)
		{
			Constant.isInTunnelLock = false;			
		}
		else if(type == BIEventType.Event_Burrow)
		{
			// A burrow ends the run unless a helmet was present. In that case HelmetBuffer has
			// already used the helmet up and revived the hero.
			bool hasHelmetHelpMe = HelmetBuffer(obj);
			if(!hasHelmetHelpMe)
				SingletonManagerBase<GameManager>.GetInstance().CallEventBurrowGameOver(obj);
		}
		else if(type == BIEventType.Event_InHitEnemy)
		{
		}
		else if(type == BIEventType.Event_OutHitEnemy)
		{
			GameManager.SetOutHitEnemy ();
		}
		else if(type == BIEventType.Event_ChangeCurve)
		{			
			// Passes the current home terrain info to the curve controller, then starts the fog
			// change for that same home id.
			SingletonManagerBase<GameManager>.GetInstance().CurvedController.CallChange(SingletonManagerBase<TerrainManagerV3>.GetInstance().GetCurHomeInf());
			Global.ChangeHomeFogAni(SingletonManagerBase<TerrainManagerV3>.GetInstance().GetCurHomeInf().id); 
		}
		else if(type == BIEventType.Event_Egg_color)
		{
			AddEggCurrency(Currency.Egg_color);			
		}
		else if(type == BIEventType.Event_Egg_golden)
		{
			AddEggCurrency(Currency.Egg_golden);		
		}
		else if(type == BIEventType.Event_Egg_blue)
		{			
			AddEggCurrency(Currency.Egg_blue);	
		}
		else if(type == BIEventType.Event_Egg_green)
		{			
			AddEggCurrency(Currency.Egg_green);	
		}
			else if (type == BIEventType.Event_KeepBall) {
				KeepBall ();
			} 
			else if (type == BIEventType.Event_SeeBall) {
				
			}
		else if (type == BIEventType.Event_ShootBall) {
			// The goal position defaults to the hero's position. Shown terrains are searched for
			// the first child object whose dataOriginId is 85, and that object's position is used
			// instead. The search stops at the first match.
			Vector3 targetPos = GetPlayerPos();
			foreach(var show in SingletonManagerBase<TerrainManagerV3>.GetInstance().ShowTerrains)
			{
				bool find = false;
				var childs = show.terrain.ChildDic;
				foreach(var item in childs)
				{
					if(item.Value.Data.dataOriginId == 85)
					{
						targetPos = item.Value.transform.position;
						find = true;
						break;
					}
				}
				if(find)
					break;
			}
			// The shot's x is fixed by the hero's lane (-4, 0 or 4), 3 units below and 0.5 units
			// before the found position. Any other lane value keeps the position unchanged.
			if (numberLaneNew == -1)
			{
				targetPos = new Vector3(-4f,targetPos.y-3,targetPos.z-0.5f);
				                                               
			}
			else if (numberLaneNew == 0)
			{
				targetPos = new Vector3(0,targetPos.y-3,targetPos.z-0.5f);
				
			}
			else if (numberLaneNew == 1)
			{
				targetPos = new Vector3(4f,targetPos.y-3,targetPos.z-0.5f);

			}
			ShootAtTheGoal (targetPos);
			}
		
		ColTask(type, obj.InfPo.id);
	}
	
	/// <summary>
	/// 碰撞到机关增加难度
	/// </summary>
	private void AddDifficultyAction()
	{
		// Plays the flaunt trigger only while in the run state. In any other state, hitting a
		// difficulty object has no visible effect here.
		if( mStateMachine.CurrentState == PlayerEntityRun.Instance)
		{
				SetTrigger (TRIGGER_RUN_TO_FLAUNT);
		}
	}	
	
	private void AddEggCurrency(Currency currency)
	{
		// AddBoxCurrency returning false means the item was not stored, so the UI gets isFull =
		// true with a count of 1.
		bool isFull = !SingletonManagerBase<UserDataManager>.GetInstance().AddBoxCurrency(currency);
		PushGameUIAddCurrencyEvent(currency, 1, isFull);
	}
	
	private void ColTask(BIEventType eventType, int objectId)
	{
		// Maps event types to task progress. All five props count as useProp, treasure boxes as
		// getTreasure, and the collectible types as gather. Firecrackers and every other type add
		// nothing.
		switch(eventType)
		{
		case BIEventType.Prop_Double:
		case BIEventType.Prop_Helmet:
		case BIEventType.Prop_Magnet:
		case BIEventType.Prop_Plane:
		case BIEventType.Prop_Double_Score:
			SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.useProp, objectId);
			break;
		case BIEventType.Prop_Add_Firecracker:
			break;
		case BIEventType.Prop_Add_TreasureBox:
			SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.getTreasure, objectId);
			break;
		case BIEventType.Event_BangbangTang:
		case BIEventType.Event_PiQiu:
		case BIEventType.Event_WuLingSuo:
		case BIEventType.Event_NengLiangBaoShi:
		case BIEventType.Event_XiaoShouQiang:
			SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.gather, objectId);
			break;
		}
	}
	
	private void PushGameUIAddCurrencyEvent(Currency currency, int count, bool isFull = false)
	{
		// The struct local is assigned field by field. All three fields must be set before it can
		// be posted, or it will not compile.
		AddCurrencyPropEventData data;
		data.addCount = count;
		data.currency = currency;
		data.isFull = isFull;
		NotificationCenter.DefaultCenter ().PostNotification ("u_g_event_add_cur", data);
	}
	#endregion
	
	/// <summary>
	/// 碰到了障碍物
	/// </summary>
	/// <param name="type">Collider type.</param>
	public void ColBarrier(TypeCollider type, TerrainObject element)
	{
		// Hits are ignored while flying, in the teaching game, when the game is not running, and
		// inside a tunnel. These early returns decide before any hit type is looked at.
		if(isFly)
			return;
		if(SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame()){
			return;
		}
		if(!GameManager.IsRun() || Constant.isInTunnelLock)
		{
			return;
		}

		// Once the hero has reached its lane, the last swipe direction is cleared. Corner hits
		// then count as front hits rather than as sideways grazes.
		if(IsMoveEnd()){
			moveDir = SwipeDirection.Non;
		}
		if(type == TypeCollider.bottom)	//与地板碰撞
		{
		}
		else if(type == TypeCollider.front)
		{
			ColFront(element);
		}
		else if(type == TypeCollider.left || type == TypeCollider.right)
		{
			ColStagger(type, element, true);
		}
		else if(type == TypeCollider.left_CornerA)
		{
			// A front-left corner counts as a graze only while moving right, into it; otherwise it
			// is fatal like a front hit. right_CornerB mirrors this for leftward moves.
			if(moveDir == SwipeDirection.Right){
				ColStagger(type, element, false);
			}else
			{
				ColFront(element);
			}
		}
		else if(type == TypeCollider.right_CornerB){
			if(moveDir == SwipeDirection.Left){
				ColStagger(type, element, false);
			}else
			{
				ColFront(element);
			}
		}
		else if(type == TypeCollider.left_CornerC || type == TypeCollider.right_CornerD || type == TypeCollider.bottom_Corner)
		{
			Debug.Log("ColType:" + type);
			ColStagger(type, element, false);
		}
	}

	/// <summary>
	/// 无论碰撞前面或侧面，如有头盔道具则不死，此时道具消失，直接开跑
	/// </summary>
	/// <param name="obj">Object.</param>
	private bool HelmetBuffer(TerrainObject obj)
	{
		// A helmet absorbs any deadly hit. It removes the helmet buffer, revives the hero (forcing
		// ground repair when the object is a FireBurner), and posts u_g_f_white. It returns
		// whether the helmet was used, and callers stop when it was.
		bool hasHelmetHelpMe = GameManager.IsHelmet();
			
		if(hasHelmetHelpMe)
		{
			bool isOver = false;
				if(obj.InfPo.objectType == (int)Pellatia.BIObjectTypeV2.FireBurner)
				{
					isOver = true;
				}
			SingletonManagerBase<BufferManager>.GetInstance().RemoveBuffer(BufferType.Prop_Helmet);
			CallGameRevive(isOver);
			NotificationCenter.DefaultCenter().PostNotification("u_g_f_white");
		}
		return hasHelmetHelpMe;
	}
	
	/// <summary>
	/// 碰撞前面则跳到横线规定位置
	/// </summary>
	/// <param name="element">Element.</param>
	void ColFront(TerrainObject element)
	{
		// A front hit with no helmet ends the game. A Dynamic object gives the dynamic death
		// animation, being airborne gives the jump death, and anything else gives the normal front
		// death.
		PlayerDieAniType dieAniType = PlayerDieAniType.normalFront;
		bool hasHelmetHelpMe = HelmetBuffer(element);
			
		if(hasHelmetHelpMe)return;

		if(element.Data.type == BITypeV2.Dynamic){
		
			dieAniType = PlayerDieAniType.dynamicFront;
		}
		else if(!IsGrounded())
		{
			dieAniType = PlayerDieAniType.jumpFront;
		}

		SingletonManagerBase<GameManager>.GetInstance().CallGameOver(dieAniType);
	}
	
	/// <summary>
	/// 检测角色碰侧面障碍物
	/// </summary>
	void ColStagger(TypeCollider type, TerrainObject element, bool isChangeLane)
	{
		// The first side hit adds the Dizziness buffer and enters the stagger state. A side hit
		// while Dizziness is still active ends the game and puts the lane back to lastnumberLane.
		bool hasHelmetHelpMe = HelmetBuffer(element);
			
		if(hasHelmetHelpMe)return;
		
		bool hasFull = GameManager.IsDizziness();
		if(hasFull)
		{
			PlayerDieAniType dieAniType = PlayerDieAniType.normalFront;
			SingletonManagerBase<GameManager>.GetInstance().CallGameOver(dieAniType);
			GotoLastLane();
		}
		else
		{
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Dizziness);
			// The stagger state is a shared singleton, so its hit type and lane-change flag must
			// be set before the state is entered.
			PlayerEntityStagger.Instance.TypeCol = type;
			PlayerEntityStagger.Instance.IsChangeLane = isChangeLane;
			mStateMachine.SetCurrentState (PlayerEntityStagger.Instance);
			AudioManager.PlaySound(SoundId.side_crash, 0);
		}
	}

	/// <summary>
	/// Jump sounds depend on the character type: type 1 plays two sounds, types 2 and 3 play one
	/// each, and other types play none. With no player info set, nothing plays.
	/// </summary>
	private void PlayJumpSound() {
		if (_curPlayerInf == null) {
			return;
		}
		if (_curPlayerInf.type == 1) {
			AudioManager.PlaySound (SoundId.move_jump1, 0);
			AudioManager.PlaySound (SoundId.move_jump2, 0);
		} else if (_curPlayerInf.type == 2) {
			AudioManager.PlaySound (SoundId.fifi_jump1, 0);
		} else if (_curPlayerInf.type == 3) {
			AudioManager.PlaySound (SoundId.dullman_jump1, 0);
		}
	}
	
	/// <summary>
	/// Type 2 has its own landing-slide sound; every other type, including unknown ones, uses the
	/// default.
	/// </summary>
	private void PlayDownSSound() {
		if (_curPlayerInf == null) {
			return;
		}
		if (_curPlayerInf.type == 2) {
			AudioManager.PlaySound (SoundId.fifi_down1, 0);
		} else {
			AudioManager.PlaySound (SoundId.move_down1, 0);
		}
	}
	
	/// <summary>
	/// Slide sounds exist only for types 1 to 3.
	/// </summary>
	private void PlaySlideSound() {
		if (_curPlayerInf == null) {
			return;
		}
		if (_curPlayerInf.type == 1) {
			AudioManager.PlaySound (SoundId.pigman_slide, 0);
		} else if (_curPlayerInf.type == 2) {
			AudioManager.PlaySound (SoundId.fifi_slide, 0);
		} else if (_curPlayerInf.type == 3) {
			AudioManager.PlaySound (SoundId.dullman_slide, 0);
		}
	}
	public PlayerInfoPO CurPlayerInf {
		get { return _curPlayerInf;}
		set { _curPlayerInf = value;}
	}
	
	public float NumberLaneNew
	{
		get {return numberLaneNew; }
	}
	
	Transform planeParent;		//飞机所在的父节点跟节点
	
	[SerializeField]
	Transform parachuteParent;
	
	Transform hatRoot;
	Transform handLeftRoot;
	public Transform HandLeftRoot
	{
		get {return handLeftRoot;}
	}

	/// <summary>
	/// Slots 0 to 6 fill the bone, Animator, head, plane, parachute, hat and hand references in
	/// that order, so the slot numbers must match the binding data. The CharacterController is
	/// taken from this object itself.
	/// </summary>
	protected override void BindingCompent(DllManager dllManager)
	{
		dllManager.BindingCompent<Transform>(_thisTransform, 0, out bipRoot);
		dllManager.BindingCompent<Animator>(_thisTransform, 1, out _animator);
		dllManager.BindingCompent<Transform>(_thisTransform, 2, out bipHead);
		dllManager.BindingCompent<Transform>(_thisTransform, 3, out planeParent);
		dllManager.BindingCompent<Transform>(_thisTransform, 4, out parachuteParent);
		dllManager.BindingCompent<Transform>(_thisTransform, 5, out hatRoot);
		dllManager.BindingCompent<Transform>(_thisTransform, 6, out handLeftRoot);
		
		character = _thisTransform.GetComponent<CharacterController>();
	}
	
	void OnEnable()
	{
		// Swipe events are subscribed while enabled and unsubscribed on disable, so a disabled
		// hero ignores swipes from Global.
		Global.gamePushSwipe += GamePlayerSwipe;
	}
	
	void OnDisable()
	{
		Global.gamePushSwipe -= GamePlayerSwipe;
	}

	protected override void AwakeBase()
	{	
		// Registers handlers for lane swipes (g_c_m_lr) and teaching markers (u_teach_g).
		// ReleaseGame removes all of this object's observers.
		NotificationCenter.DefaultCenter ().AddObserver (this, NotifPlayerSwipe,"g_c_m_lr");
		NotificationCenter.DefaultCenter ().AddObserver (this, NotifTeachGame,"u_teach_g");
	}
	
	void Start()
	{
		// The state machine must exist before InitData, because InitData sets the Free state on
		// it.
		mStateMachine = new StateMachine<PlayerController>(this);
		InitData ();
	}
	
	public void ReleaseGame()
	{
		// Teardown for a run. It drops observers, the parachute, the flying gold and the plane,
		// stops the sound-release coroutine and releases the fly sound, ball music and pooled ball
		// effects. Each step checks for null, so calling it twice does no harm.
		NotificationCenter.DefaultCenter().RemoveObserver(this);
		RemoveParachute ();
		DesFlyGold ();
		
		if(_tempPlane){
			_tempPlane.DespawnAll();
		}
		
		if(releaseFlySoundCoroutine != null){
			StopCoroutine(releaseFlySoundCoroutine);
			releaseFlySoundCoroutine = null;
		}
		
		if(flySound != null && !flySound.isRelease){
			flySound.Release();
		}

		if(ball_bgm != null){
			ball_bgm.Release();
			ball_bgm = null;
		}
		if(goalDestroyEffect != null){
			SingletonManagerBase<EffectPoolManager>.GetInstance ().Despawn (goalDestroyEffect.transform);
			goalDestroyEffect = null;
		}
		if (footballEffect != null) {
			SingletonManagerBase<EffectPoolManager>.GetInstance ().Despawn (footballEffect.transform);
			footballEffect = null;
		}
	}
	
	public void InitData()	//开始游戏的一些数据准备initSpeed
	{
		// Resets lanes, gravity, teaching pause and the exit-flight lane speed (0.3), then returns
		// to the Free state. It can be called again to restart a run.
		isSetDown = false;
		_isTeachPause = false;
		lastnumberLane = 0;
		numberLaneNew = 0;
		addGravity = 0f;
		flyMoveSpeed = 0.3f;	//退出飞行的速度
		mStateMachine .SetCurrentState(PlayerEntityFree.Instance);
	}
	
	public void SetPlayerMoveCenter()	//设置主角到中心
	{
		numberLaneNew = 0;
		// Puts the hero in lane 0 at x 0 and z rangeRunObj, keeping the current height.
		_thisTransform.position = new Vector3(0,_thisTransform.position.y,Global.GetConstants().rangeRunObj);
	}
	
	public void SetPlayerPlaneInf(PlayerPlaneInfoPO playerPlaneInf)
	{
		this.playerPlaneInf = playerPlaneInf;
	}
	
	public void ChangeState(State<PlayerController> newState)
	{
		mStateMachine.ChangeState(newState);
	}
	
	public Vector3 GetPlayerPos()
	{
		return _thisTransform.position;
	}
	
	# region  Update action
	
	/// <summary>
	/// The state machine is stepped every frame. Lateral movement runs here only when
	/// Constant.isUseFixedUpdate is off; otherwise FixedUpdate does it. After game over, grounding
	/// is still tracked so the falls in the Lose coroutines can end.
	/// </summary>
	private void Update()
	{
		mStateMachine.Update();
		if(GameManager.IsRun())
		{
			if(!Constant.isUseFixedUpdate){
				PlayerLRMove ();
			}
			SingletonManagerBase<TaskManager>.GetInstance().UpdateLockAction();
		}else if(GameManager.IsGameOver()){
			CheckGrounded();
		}
		// The coin queue and the jump-swipe buffer are advanced every frame, even when the game is
		// not running.
		UpdateColCurrency ();
		UpdateSaveJumpSwipe();

		// Key U adds a helmet and key J adds double score on key release. No build or mode check
		// is made.
		if(Input.GetKeyUp(KeyCode.J))
		{
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_DoubleScore);			
		}
		if(Input.GetKeyUp(KeyCode.U))
		{
			SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Helmet);
		}
	}
	
	void UpdateAnimatorSpeed()
	{
		// The run animation speed scales with ground speed over the first difficulty speed.
		// Example: MoveSpeed 20 against a base of 10 plays it at 2×. All other states play at 1×.
		if(IsActionPlay(ACTION_HERO_RUN))
		{
			_animator.speed =SingletonManagerBase<TerrainManagerV3>.GetInstance().MoveSpeed/Global.GetConstants().gameDifficultys[0];
		}
		else
		{
			_animator.speed = 1;
		}
	}
	# endregion

	#region 通知
	
	/// <summary>
	/// 处理玩家滑动消息
	/// </summary>
	/// <param name="callBack">Call back.</param>
	void NotifPlayerSwipe(Notification callBack)
	{
		// Swipes from the g_c_m_lr notification are passed on only while running. They are not
		// checked by the teaching filter.
		if(!GameManager.IsRun()){
			return ;
		}
		SwipeDirection dir = (SwipeDirection)callBack.Object;
		// The swipe direction travels as the telegram's integer message, from this entity to
		// itself, for the current state to read.
		Telegram tel = new Telegram(0, ID, ID, (int)dir, null);
		mStateMachine.HandleMessage(tel);
	}

	void GamePlayerSwipe(SwipeDirection dir)
	{
		
		// Swipes from the Global event are checked against the teaching filter but not against the
		// running state.
		if(IsTeachNotDirction(dir)){
			return;
		}
		
		Telegram tel = new Telegram(0, ID, ID, (int)dir, null);
		mStateMachine.HandleMessage(tel);
		
	}

	/// <summary>
	/// Holds a jump swipe for up to saveJumpSaveTimeMax (0.5 s) so a state can act on it later.
	/// UpdateSaveJumpSwipe ends it when the time runs out.
	/// </summary>
	bool isSaveJumpSwipe = false;
	float saveJumpSaveTimeMax = 0.5f;

	public void SaveJumpSwipe()
	{
		isSaveJumpSwipe = true;
		saveJumpTime = 0;
	}
	
	public void EndJumpSwipe()
	{
		isSaveJumpSwipe = false;
	}
	
	float saveJumpTime = 0;
	
	/// <summary>
	/// 按照运行时间操作保存管理器中的滑动操作
	/// </summary>
	void UpdateSaveJumpSwipe()
	{
		if(isSaveJumpSwipe)
		{
			// Counts in real frame time. SaveJumpSwipe restarts the count from 0.
			saveJumpTime += Time.deltaTime;
			if(saveJumpTime >= saveJumpSaveTimeMax)
			{
				isSaveJumpSwipe = false;
			}
		}
	}
	
	public bool IsSaveJumpSwipe()
	{
		return isSaveJumpSwipe;
	}

	
	#endregion
	
	#region 跳跃

	Vector3 jumpVector;
	public bool animateJump;
	float jumpTimeCount;
	bool isJumpDrop;
	float jumpPower = 15f;

	public bool IsJump()
	{
		return true;
	}
	
	/// <summary>
	/// 开始玩正常跳跃
	/// </summary>
	public void JumpStart()
	{		
		// Starts a jump from the beginning of the curve with no upward step yet, then plays the
		// jump sound and clears a pending Up teaching pause.
		jumpVector = Vector3.zero;
		animateJump = true;
		isJumpDrop = false;
		jumpTimeCount = 0;
		PlayJumpSound();
		TeachUp();
	}
	
	/// <summary>
	/// 跳跃过程中的移动每帧脉冲
	/// </summary>
	public void JumpUpdate()
	{
		// Uses the same time step as the caller chosen by Constant.isUseFixedUpdate, so the height
		// added matches MoveTo's step.
		float deltaTime = Time.fixedDeltaTime;
		if(!Constant.isUseFixedUpdate){
			deltaTime = Time.deltaTime;
		}
		
		// The curve value times 15 times the step gives this step's rise. Example: a value of 1.2
		// with a 0.02 s step gives 0.36 units up. A negative value means the hero is descending,
		// which is what FixedUpdate checks before ending the jump on touchdown.
		float vertical_y = JumpCurve.Instance.curve.Evaluate(jumpTimeCount);
		jumpTimeCount += deltaTime;
		if(vertical_y < 0)
		{
			isJumpDrop = true;
		}
		float jumpValue = vertical_y * jumpPower * deltaTime;
		jumpVector = Vector3.up * jumpValue;
	}
				
	/// <summary>
	/// 跳跃结束动作
	/// </summary>
	public void JumpOver()
	{
		// Clears all jump state, so MoveTo adds no lift and applies gravity again.
		jumpVector = Vector3.zero;
		animateJump = false;
		isJumpDrop = false;
	}
	
	/// <summary>
	/// 跳跃动画完成
	/// </summary>
	/// <returns></returns>
	public bool IsJumpOver()
	{
		return !animateJump;
	}

	/// <summary>
	/// 跳到左右侧的开始
	/// </summary>
	public void JumpMoveStart()
	{
		// Unlike JumpStart, this leaves jumpTimeCount, isJumpDrop and jumpVector as they were.
		// JumpMoveUpdate then reads the curve from the time left over.
		animateJump = true;
	}
	
	public void JumpMoveUpdate()
	{
		JumpUpdate();
	}
	
	public void JumpMoveEnd()
	{
		jumpVector = Vector3.zero;
		animateJump = false;
	}
	
	
	#endregion
	
	#region setdown

	/// <summary>
	/// Set to true by FixedUpdate when a landing state touches ground, and to false when a set-down
	/// or drop begins.
	/// </summary>
	bool isDropOver;
	float setDownShovelCount;
	bool isSetDown;
	float addGravity;
	float setDownSpeed = 14f;
	float setDownShovelTime = 0.28f;
	
	public bool IsSetDown()
	{
		return true;
	}
	
	/// <summary>
	/// 落滑开始
	/// </summary>
	public void SetDownStart()
	{
		// A set-down adds setDownSpeed (14) to gravity until SetDownEnd or DropEnd clears it, so
		// MoveTo pulls the hero down faster. It also clears a pending Down teaching pause.
		isSetDown = true;
		isDropOver = false;
		addGravity = setDownSpeed;
		AudioManager.PlaySound(SoundId.move_down2,0);
		TeachDown();
	}
	
	public void SetDownEnd()
	{
		addGravity = 0f;
		isSetDown = false;
	}
	
	public bool IsSetDownOver()
	{
		return isDropOver;
	}
	
	public void SetDownShovelStart()
	{
		setDownShovelCount = 0;
		PlayDownSSound();
	}
	
	public bool IsSetDownShovelTimeOver()
	{
		// Adds a frame's time on each call, so the caller must call it once per frame. It reports
		// true once 0.28 s have built up since SetDownShovelStart.
		setDownShovelCount += Time.deltaTime;
		return setDownShovelCount >= setDownShovelTime;
	}
	
	#endregion
	
	#region drop
	
	public void DropStart()
	{
		isDropOver = false;
	}
	
	public bool IsDropOver()
	{
		return isDropOver;
	}
	
	public void DropEnd()
	{
		addGravity = 0f;
	}
	
	#endregion
	
	#region shovel铲球状态

	float shovelTimeCount;
	bool isShovelState;
	float shovelTime = 0.6f;
	float rigidBodyNormalLocalPosY = 0.87f;
	float rigidBodyShovelLocalPosY = 0.09f;

	/// <summary>
	/// 铲球开始
	/// </summary>
	public void ShovelStart()
	{
		// A slide lasts shovelTime (0.6 s), counted by ShovelUpdate. It sets the global slide
		// flag, plays the character's slide sound and clears a Down teaching pause.
		shovelTimeCount = 0;
		isShovelState = true;
		Constant.isPlayerShovel = true;
		PlaySlideSound();
		TeachDown();
		ShovelBall (true);
	}
	
	public bool IsShovel()
	{
		return true;
	}
	
	/// <summary>
	/// 铲球动作完成
	/// </summary>
	/// <returns></returns>
	public bool IsShovelOver()
	{
		return shovelTimeCount >= shovelTime;
	}
	
	public void ShovelUpdate()
	{
		shovelTimeCount += Time.deltaTime;
	}
	
	public void ShovelOver()
	{
		InitCharacterColSize();
		ShovelBall (false);
	}
	
	/// <summary>
	/// 滑铲初始化角色碰撞体为等待状态
	/// </summary>
	public void InitCharacterColSize()
	{
		// Puts the controller's object back on the Player layer, which FlyTakeoffStart changes to
		// Event, and clears both slide flags.
		character.gameObject.layer = LayerId.Player;
		isShovelState = false;
		Constant.isPlayerShovel = false;
	}
	
	#endregion
	
	/// <summary>
	/// 物品碰撞与撞到障碍物时或设置到正确位置
	/// </summary>
	public void GotoLastLane()
	{
		numberLaneNew = lastnumberLane;
	}
	
	/// <summary>
	/// Sets the target lane directly, without recording lastnumberLane.
	/// </summary>
	public void ColBurrowSetLane(int lane)
	{
		numberLaneNew = lane;
	}
	
	#region 左右移动

	SwipeDirection moveDir;
	public const float NORMAL_SPEED_MOVE_M = 0.3f;
	/// <summary>
	/// Lateral speed factors for flyMoveSpeed: NORMAL for the ground and FLY after take-off.
	/// FLY_SPEED_MOVE_M is also used as a 0.2 s wait in DespawnParachute.
	/// </summary>
	public const float FLY_SPEED_MOVE_M = 0.2f;
	float flyMoveSpeed;
		
	/// <summary>
	/// 左右换道时前进速度
	/// </summary>
	/// <returns></returns>
	private float MoveZValue()
	{
		// Returns the forward distance for this step and advances the run's distance and speed. A
		// camera pause returns 0 before any speed or distance change.
		if(SingletonManagerBase<GameManager>.GetInstance().CameraContrl.isPause)
		{
			return 0;
		}
		float deltaTime = Time.deltaTime;
		if(Constant.isUseFixedUpdate){
			deltaTime = Time.fixedDeltaTime;
		}
		TerrainManagerV3 TGM = SingletonManagerBase<TerrainManagerV3>.GetInstance();
		// Speed eases toward the target plus any flight bonus. Example: MoveSpeed 10, target 20, a
		// 0.02 s step and speedUpMultiple 1 give 10 + 10 × 0.02 = 10.2.
		TGM.MoveSpeed = Mathf.Lerp(TGM.MoveSpeed, TGM.TargetSpeed + TerrainManagerV3.TGM.flyAddSpeed, deltaTime / TerrainManagerV3.TGM.speedUpMultiple);
		float moveZ = TGM.MoveSpeed * deltaTime;
		// Distance is counted before the special-terrain and no-roll checks, so the run distance
		// grows even on steps where the hero does not move forward.
		TerrainManagerV3.CurRunDistance += moveZ;
		
		if (TerrainManagerV3.IsCreateSpecial) 
		{
			return 0;
		}
		
		if(TerrainManagerV3.IsNotRoll)
		{
			return 0;
		}
		
		return moveZ;
	}
	
	/// <summary>
	/// 左右移动，前后移动
	/// </summary>
	private void PlayerLRMove()
	{
		float moveZ = MoveZValue();

		// The step's forward distance is stored as GameSpeedTimeNow, which the front-cast range in
		// CheckCharacterCol uses.
		TerrainManagerV3.GameSpeedTimeNow = moveZ;
		MoveTo(this.numberLaneNew, moveZ);
	}
	
	/// <summary>
	/// 移动到指定位置
	/// </summary>
	/// <param name="line">Line.</param>
	/// <param name="moveZ">Move z.</param>
	void MoveTo(float line ,float moveZ)
	{
		// The x part works out to 8·lane - 2·x, which is twice the gap to the lane centre at
		// 4·lane. Example: lane 1 from x 0 gives 8, times 13.33 × 0.3 × 0.02 gives 0.64 this step,
		// with less each step as the hero nears the lane. The z part is overwritten by moveZ
		// below.
		Vector3 newPos = new Vector3(line * 2.0f * 4f, base.transform.position.y, Global.GetConstants().rangeRunObj * 2) - base.transform.position;
		Vector3 moveLeft = newPos - base.transform.position;
		
		CollisionFlags collisionFlags;
		
		float deltaTime = Time.deltaTime;
		float speedMoveActual = speedMove;
		if(Constant.isUseFixedUpdate)
		{
			deltaTime = Time.fixedDeltaTime;
			speedMoveActual *= flyMoveSpeed;
		}
		else
		{
			speedMoveActual *= flyMoveSpeed;
		}
		// While the take-off tween is moving the hero, no lateral step is added, so the tween
		// alone sets x.
		moveLeft.x = isFlyTakeOff ?  0 : moveLeft.x * (speedMoveActual * deltaTime);
		moveLeft.y = 0;
		moveLeft.y += jumpVector.y;
		moveLeft.z = moveZ;
		// Parsed as (!animateJump && !isFly) || isFlyParachute. Gravity, plus any set-down extra,
		// applies when neither jumping nor flying, and always while parachuting.
		if(!animateJump && !isFly || isFlyParachute){
			moveLeft.y -= (SingletonManagerBase<GameManager>.GetInstance().Gravity + addGravity) * deltaTime;
		}

		// The one Move call per step. Its collision flags are not read, and contacts come in
		// through OnControllerColliderHit.
		collisionFlags =  character.Move(moveLeft);
	}
	
	public bool IsMoveLeft()
	{
		// A move is refused at the edge lane, so three lanes (-1, 0, 1) are the limit whichever
		// way the swipe goes.
		if (numberLaneNew <= -1) 
		{
			return false;
		}
		return true;
	}

	public void MoveLeft()
	{
		// Records the old lane before changing it, so GotoLastLane can undo this move after a
		// fatal graze.
		lastnumberLane = numberLaneNew;
		numberLaneNew --;
		moveDir = SwipeDirection.Left;
		
		AudioManager.PlaySound(SoundId.move_rl,0);
		TeachLeft();
	}

	public bool IsMoveRight()
	{
		if (numberLaneNew >= 1) 
		{
			return false;
		}
		return true;
	}

	public void MoveRight()
	{
		lastnumberLane = numberLaneNew;
		numberLaneNew ++;	
		moveDir = SwipeDirection.Right;
		
		AudioManager.PlaySound(SoundId.move_rl,0);
		TeachRight();
	}
	
	/// <summary>
	/// Starts a vertical lift curve, like JumpStart but with no sound, teaching check or isJumpDrop
	/// reset. TMoveUpdate samples TranslationCurve in the same way as JumpUpdate.
	/// </summary>
	public void TMoveStart()
	{		
		jumpVector = Vector3.zero;
		animateJump = true;
		jumpTimeCount = 0;
	}
	
	public void TMoveUpdate()
	{
		float deltaTime = Time.fixedDeltaTime;
		if(!Constant.isUseFixedUpdate){
			deltaTime = Time.deltaTime;
		}
		
		float vertical_y = TranslationCurve.Instance.curve.Evaluate(jumpTimeCount);
		jumpTimeCount += deltaTime;
		float jumpValue = vertical_y * jumpPower * deltaTime;
		jumpVector = Vector3.up * jumpValue;
	}
	
	public void TMoveEnd()
	{
		jumpVector = Vector3.zero;
		animateJump = false;
	}
	
	/// <summary>
	/// Rounds x to the nearest whole unit and compares it to the lane centre. Example: x 3.6 rounds
	/// to 4, which counts as arrived for lane 1, while 3.4 rounds to 3 and does not.
	/// </summary>
	public bool IsMoveEnd()
	{
		float cur = _thisTransform.position.x;
		cur = Mathf.Round(cur);
		if(numberLaneNew == -1 && cur == -4f)
		{
			return true;
		}
		else if(numberLaneNew == 0 && cur == numberLaneNew)
		{
			return true;
		}
		else if(numberLaneNew == 1 && cur == 4f)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Arrival within an open band of ±limit around the lane centre. With limit 0.5, lane 0 accepts
	/// x strictly between -0.5 and 0.5.
	/// </summary>
	public bool IsMoveEnd( float limit){
		float cur = _thisTransform.position.x;

		if(numberLaneNew == -1 && cur > -(4f + limit) && cur < -(4f - limit))
		{
			return true;
		}
		else if(numberLaneNew == 0 && cur > (0 - limit) && cur < (limit))
		{
			return true;
		}
		else if(numberLaneNew == 1 && cur > (4f - limit) && cur < (4f + limit))
		{
			return true;
		}
		
		return false;
	}
	
	#endregion

	PlaneControl _tempPlane;

	void SpwanPlane()
	{
		// The plane effect has AutoRelease turned off, so it stays until DespawnAll. It is
		// attached under planeParent.
		EffectBase effect = SingletonManagerBase<EffectPoolManager>.GetInstance ().SpawnEffectBase ((EffectId)playerPlaneInf.effectId);
		effect.AutoRelease = false;
		_tempPlane = effect.GetComponent<PlaneControl>();
		Global.AddParentInitial(_tempPlane.transform, planeParent);
		
		_tempPlane.StartPlane();
	}

	/// <summary>
	/// 是否是飞行状态
	/// </summary>
	bool isFly = false;
	
	public bool IsFly()
	{
		return isFly;
	}
	
	/// <summary>
	/// 开始飞行
	/// </summary>
	public void CallFlyStart()
	{
		ChangeState(PlayerEntityFlyTakeoff.Instance);
	}
	
	/// <summary>
	/// 飞行结束
	/// </summary>
	public void CallFlyFinish()
	{
		ChangeState(PlayerEntityFlyFlayFall.Instance);
	}
	
	//=================================================================================================
	
	
	/// <summary>
	/// 金币地形
	/// </summary>
	TerrainFlyCurrencyGroup flyCurrencyGroup;
	
	/// <summary>
	/// 飞行金币是否已创建
	/// </summary>
	bool isFlaCreateGold = false;
	public bool IsFlaCreateGold
	{
		get
		{
			return isFlaCreateGold;
		}
	}
	
	void CreateFlyGold()
	{
		// Coins are placed three seconds of flight ahead. Example: a target of 18 plus a flight
		// bonus of 2 gives 20, so a group of 250 coins starts 60 units ahead of the hero.
		float moveSpeed = SingletonManagerBase<TerrainManagerV3>.GetInstance().TargetSpeed + TerrainManagerV3.TGM.flyAddSpeed;
		float distance = _thisTransform.position.z + 3.0f * moveSpeed;
		int num = 250;
		flyCurrencyGroup = SingletonManagerBase<TerrainManagerV3>.GetInstance().CreateFlyGold(num, distance );
		flyCurrencyGroup.CallThisStartDelegate();
	}
	
	void DesFlyGold()
	{
		if(flyCurrencyGroup != null){
			flyCurrencyGroup.CallThisReleaseDelegate();
			flyCurrencyGroup = null;
		}
	}

	bool isFlyTakeOff = false;
	
	SoundNode flySound;
	/// <summary>
	/// 开始飞行
	/// </summary>
	public void FlyTakeoffStart()
	{
		// Take-off moves the controller to the Event layer, which FlyTakeoffEnd and
		// InitCharacterColSize undo. It forces lane 0, tweens to x 0 and y 21 over 1.6 s with the
		// camera target following, and isFlyTakeOff stays set until TakeoffFinish fires after
		// those 1.6 s.
		character.gameObject.layer = LayerId.Event;
		isFly = true;
		isFlyTakeOff = true;
		
		float downTime = 1.6f;
		
		numberLaneNew = 0;
		float newY = 21;
		_thisTransform.DOMoveX (numberLaneNew * 4f, downTime).SetEase(Ease.Linear);
		_thisTransform.DOMoveY (newY, downTime).
			SetEase (Ease.Linear).OnUpdate(()=>{
			GameManager.SetCameraTargetY(base.transform.position.y);
		});
		StartCoroutine (TakeoffFinish (downTime));
		
		SpwanPlane ();
		isFlaCreateGold = true;
		GameManager.isFlyRemoveObject = true;
		
		TerrainManagerV3.TGM.StartFlyAddSpeed();
		// The coin group is made one frame later, in CreateFlyGoldDelay, after the speed bonus has
		// been started.
		StartCoroutine(CreateFlyGoldDelay());
		
		// A fly sound still playing from an earlier flight is released before a new one starts.
		if(flySound != null && !flySound.isRelease){
			flySound.Release();
		}
		flySound = AudioManager.PlaySound(SoundId.plane_sound,0);
	}
	IEnumerator CreateFlyGoldDelay()
	{
		yield return 0;
		CreateFlyGold ();
	}
	IEnumerator TakeoffFinish(float time)
	{
		
		yield return new WaitForSeconds(time);
		isFlyTakeOff = false;
	}

	public bool IsFlyTakeOff()
	{
		return isFlyTakeOff;
	}
	
	/// <summary>
	/// 结束飞行
	/// </summary>
	public void FlyTakeoffEnd()
	{
		// After take-off the hero goes back to the Player layer, the plane starts its flying
		// behaviour, and lane changes use the slower flight factor.
		character.gameObject.layer = LayerId.Player;
		_tempPlane.FlyPlane();
		flyMoveSpeed = FLY_SPEED_MOVE_M;
	}
	
	public void FlyFallStart()
	{
		// Restores the ground lane speed factor, damages the plane, removes the speed bonus and
		// starts the timed fall sequence.
		flyMoveSpeed = 0.3f;
		isFlyFallFinish = false;
		_tempPlane.DamagePlane();

		StartCoroutine (FlyFall ());
		
		TerrainManagerV3.TGM.EndFlyAddSpeed();
	}
	
	IEnumerator FlyFall()
	{
		// Timeline: gold creation is marked off at once, terrain objects come back after 1.2 s,
		// the plane moves off and the parachute spawns at 3.2 s, and the plane is despawned and
		// isFlyFallFinish set at 4.4 s.
		isFlaCreateGold = false;
		float delayTime = 3.2f;
		float removeObjectTime = 2f;	//去除地型物体时间
		yield return new WaitForSeconds(delayTime - removeObjectTime);
		GameManager.isFlyRemoveObject = false;
		yield return new WaitForSeconds(removeObjectTime);
		_tempPlane.DamageMove();
		CreateParachut ();
		yield return new WaitForSeconds(1.2f);
		_tempPlane.DespawnAll ();
		_tempPlane = null;
		isFlyFallFinish = true;
	}

	/// <summary>
	/// 带球飞行完成
	/// </summary>
	bool isFlyFallFinish = false;
	/// <summary>
	/// 带球飞行完成
	/// </summary>
	public bool IsFlyFallFinish()
	{
		return isFlyFallFinish;
	}
	
	
	#region 降落伞
	/// <summary>
	/// 开始飞行降落伞
	/// </summary>
	bool isFlyParachute = false;
	EffectBase parachuteEffect;
	ParachuteController parachuteCtrl;
	Coroutine releaseFlySoundCoroutine;
	public void ParachuteStart()
	{
		// Parachute descent turns on gravity in MoveTo through isFlyParachute. The coroutine
		// handle is kept so ReleaseGame can stop it.
		isFlyParachute = true;
		releaseFlySoundCoroutine = StartCoroutine(ReleaseRoutine());
	}

	IEnumerator ReleaseRoutine(){
		yield return null;
		// Waits one frame, then lowers the plane sound's volume by 0.5 if it is still playing, and
		// releases it 0.5 s later.
		if(flySound != null && !flySound.isRelease){
			flySound.VolumeSmall(0.5f);
		}
		yield return new WaitForSeconds(0.5f);
		flySound.Release();
	}
	
	/// <summary>
	/// 降落伞结束飞行
	/// </summary>
	public void ParachuteExit()
	{
		// Leaving the parachute turns parachute gravity off, releases any flying gold, and starts
		// the timed parachute removal.
		isFlyParachute = false;
		DesFlyGold ();
		StartCoroutine(DespawnParachute());
	}
	
	void CreateParachut()
	{
		// The parachute comes from the effect pool, follows parachuteParent, and is set up before
		// use.
		parachuteEffect = SingletonManagerBase<EffectPoolManager>.GetInstance ().SpawnEffectBase (EffectId.hero_Parachute);
		parachuteEffect.ReStart (false);
		parachuteEffect.Target = parachuteParent;
		parachuteCtrl = parachuteEffect.GetComponent<ParachuteController> ();
		parachuteCtrl.Init ();
	}
	
	IEnumerator DespawnParachute()
	{
		// After discarding, the parachute stays attached for 0.2 s, is set loose to move on its
		// own, and goes back to the pool 1.133 s later.
		parachuteCtrl.Discard ();
		yield return new WaitForSeconds(FLY_SPEED_MOVE_M);
		parachuteCtrl.Move ();
		parachuteEffect.Target = null;
		yield return new WaitForSeconds(1.133f);
		RemoveParachute ();
	}
	
	void RemoveParachute()
	{
		// Safe to call with no parachute. It clears both references so a second call does nothing.
		if (parachuteEffect != null) {
			SingletonManagerBase<EffectPoolManager>.GetInstance ().Despawn (parachuteEffect.transform);
			parachuteEffect = null;
			parachuteCtrl = null;
		}
	}
	#endregion
	
	/// <summary>
	/// 飞行结束
	/// </summary>
	public void FlyExit()
	{
		isFly = false;
	}
	
	private bool isCallGameOver = false;
	
	/// <summary>
	/// 角色死亡通知
	/// </summary>
	/// <param name="dieAniType">Die ani type.</param>
	public void CallGameOver(PlayerDieAniType dieAniType)
	{
		// Only the first call after a revive has any effect. CallGameRevive clears the flag. Each
		// death type maps to one Lose state, and any other type changes no state but still stops
		// the ball.
		if(isCallGameOver){
			return;
		}
		isCallGameOver = true;
		if(dieAniType == PlayerDieAniType.jumpFront)
		{
			mStateMachine.ChangeState(PlayerEntityLose1.Instance);
		}
		else if(dieAniType == PlayerDieAniType.normalFront)
		{
			mStateMachine.ChangeState(PlayerEntityLose2.Instance);
		}
		else if(dieAniType == PlayerDieAniType.dynamicFront)
		{
			mStateMachine.ChangeState(PlayerEntityLose3.Instance);
		}
		else if(dieAniType == PlayerDieAniType.fallDownButtom)
		{
			mStateMachine.ChangeState(PlayerEntityLose4.Instance);
		}
		
		StopBall ();
	}
	
	public void Lose1Start()
	{
		StartCoroutine(Lose1());
	}
	
	IEnumerator Lose1()
	{
		// Jump death: waits 1 s, then slides the hero down at 5 units per second until grounded
		// (giving up after about 3 s). It plays the second part of the death animation and opens
		// the help popup 1 s later.
		yield return new WaitForSeconds(1.0f);
		
		float downSpeed = 5.0f;
		float time = 0;
		if(!IsGrounded())
		{
			AudioManager.PlaySound(SoundId.slipping_sound,0);	
		}
		// Stepping the controller by hand is what lets IsGrounded change here. Update refreshes it
		// after game over.
		while(!IsGrounded())
		{
			Vector3 downV= Vector3.down * downSpeed * Time.deltaTime; 
			character.Move(downV);
			time += Time.deltaTime;
			if(time > 3)
			{
				break;
			}
			yield return 0;
		}
		GameManager.SetCameraTargetY(_thisTransform.position.y);
		SetAniActionName(ACTION_HERO_LOSE1_02, false);
		
		yield return new WaitForSeconds(1f);
		
		OpenHelpmeUI();
	}
	
	public void Lose2Start()
	{
		StartCoroutine(Lose2());
	}
	
	IEnumerator Lose2()
	{
		// Normal front death: shakes the camera, drops the hero to the ground in the same way as
		// Lose1, then waits 3.07 s before the help popup.
		CameraShakeController.Instance.ShakeLose3();
		float downSpeed = 5.0f;
		float time = 0;
		if(!IsGrounded())
		{
			AudioManager.PlaySound(SoundId.slipping_sound,0);
		}
		while(!IsGrounded())
		{
			Vector3 downV= Vector3.down * downSpeed * Time.deltaTime; 
			character.Move(downV);
			time += Time.deltaTime;
			if(time > 3)
			{
				break;
			}
			yield return 0;
		}
		GameManager.SetCameraTargetY(_thisTransform.position.y);		

		yield return new WaitForSeconds(3.07f);
		
		OpenHelpmeUI();
	}
	
	public void Lose3Start()
	{
		StartCoroutine(Lose3());
	}
	
	IEnumerator Lose3()
	{
		float moveCamera = 0.14f;
		// Tweens the hero's own transform over 0.14 s to a point 5.02 high and 10.70 behind its z,
		// at the camera's x. It then sets the position again using the camera's new x, shakes the
		// camera, and opens help after 2.5 s.
		Vector3 targetCameraPos = new Vector3(SingletonManagerBase<GameManager>.GetInstance().CameraContrl.transform.position.x,5.02f,_thisTransform.position.z - 10.70f);
		DOTween.To (()=> this.transform.position
		            ,(Vector3 r)=> this.transform.position = r,
		            targetCameraPos,moveCamera);
		
		yield return new WaitForSeconds(moveCamera);
		targetCameraPos = new Vector3(SingletonManagerBase<GameManager>.GetInstance().CameraContrl.transform.position.x, targetCameraPos.y,targetCameraPos.z);
		this.transform.position = targetCameraPos;
		
		CameraShakeController.Instance.ShakeLose3();
		
		yield return new WaitForSeconds(2.5f);
		
		OpenHelpmeUI();
	}
	
	
	public void Lose4Start()
	{
		StartCoroutine(Lose4());
	}
	
	IEnumerator Lose4()
	{
		// Water death: after 2 s the hero sinks to y -10 in 0.4 s (the tween snaps to whole
		// units). A splash spawns at the surface height 0.1, and the help popup opens 0.7 s later.
		yield return new WaitForSeconds(2.0f);
		
		_thisTransform.DOMoveY(-10f, 0.4f, true);
		yield return new WaitForSeconds(0.4f);
		
		EffectBase effect = SingletonManagerBase<EffectPoolManager>.GetInstance ().SpawnEffectBase (EffectId.splash, new Vector3(transform.position.x,0.1f,transform.position.z));
		effect.ReStart (true);
		
		AudioManager.PlaySound(SoundId.drowning_sound,0);
		yield return new WaitForSeconds(0.7f);
		Debug.Log ("落水打开HelpUI");
		OpenHelpmeUI();
	}
	
	void OpenHelpmeUI()
	{
		Debug.Log ("OpenHelpmeUI");
		SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.HelpMeUI);
	}
	
	/// <summary>
	/// 复活
	/// </summary>
	public void CallGameRevive(bool isforceRepairGround = false)
	{
		// Revive clears the game-over latch and the slide state, repairs burrows, and puts the
		// hero at its lane centre at height 0.2. It then clears tunnel or terrain objects in the
		// range -32 to helmetRODistance around the player and returns to running. A football the
		// hero holds is set to follow again.
		isCallGameOver = false;
		InitCharacterColSize();
		SingletonManagerBase<TerrainManagerV3>.GetInstance().PolishingBurrow(isforceRepairGround);
		Vector3 curPos = new Vector3(numberLaneNew * 4.0f, 0.2f, _thisTransform.position.z);
		_thisTransform.position = curPos;
		if(isforceRepairGround)
		{
			SingletonManagerBase<TerrainManagerV3>.GetInstance().DieTerrainTunnelFromAmongPlayer(-32f,Global.GetConstants().helmetRODistance);
		}else
		{
			SingletonManagerBase<TerrainManagerV3>.GetInstance().DieTerrainObjectsFromAmongPlayer(-32f,Global.GetConstants().helmetRODistance);
		}
		SetAniActionName(PlayerController.ACTION_HERO_RUN,false);
		ChangeState(PlayerEntityRun.Instance);

		if (footballEffect != null) {
			var footB = footballEffect.GetComponent<FootBall> ();
			if (footB != null) {
				footB.PlayAnimation("FollowRun",false,true);
			}
		}
		System.GC.Collect ();
	}
	
	bool isFreeToRun = false;
	
	/// <summary>
	/// Handshake for leaving the idle start: FreeStart clears the flag, SetFreeToRun raises it, and
	/// IsFreeToRun is read by the caller that polls it.
	/// </summary>
	public void FreeStart()
	{
		isFreeToRun = false;
	}
	
	public bool IsFreeToRun()
	{
		
		return isFreeToRun;
	}
	
	public void SetFreeToRun()
	{
		isFreeToRun =  true;
	}

	public void ChangeHomeHeroMove()
	{
		// One-shot flag for the home-change hero move. It is raised here, polled through
		// isChangeHomeHeroMove, and cleared by ChangeHomeHeroMoveEnd.
		isChangeHomeHeroMoveValue = true;
	}
	bool isChangeHomeHeroMoveValue = false;

	public bool isChangeHomeHeroMove()
	{
		
		return isChangeHomeHeroMoveValue;
	}
	
	public void ChangeHomeHeroMoveEnd()
	{
		isChangeHomeHeroMoveValue = false;
	}
	
	
	public void CallAddBuffer(BufferState state)
	{
		if(state.type == BufferType.Prop_Helmet)
		{
		}
	}
	
	public void CallRemoveBuffer(BufferState state)
	{
		if(state.type == BufferType.Prop_Helmet)
		{
		}
	}
	
	void NotifTeachGame(Notification notif){
		// Outside the teaching game, markers are ignored. Finish ends teaching and shows the pause
		// button and the finish animation. Any other type pauses the game until the matching move
		// is made.
		GameTeachType type = (GameTeachType)notif.Object;
		if(!SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame()){
			return;
		}
		if(type == GameTeachType.Finish){
			SingletonManagerBase<TeachManager>.GetInstance().SetTeachGameFinish();
			FUIWindow_GameUIVO ui = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
			ui.SetPauseBtnVisible(true);
			ui.PlayTeachFinishAni();
			
			return;
		}
		SetTeachPause(type);
	}
	
	bool _isTeachPause = false;
	GameTeachType _teachType;
	
	private bool IsTeachNotDirction(SwipeDirection dir){
		// Decides whether a swipe is blocked. Outside teaching, nothing is blocked. During
		// teaching, only a swipe that matches the current _teachType is let through, so any other
		// direction is dropped.
		if(!TeachManager.IsTeach() 
		   || !SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame()){
			return false;
		}
		if(_teachType == GameTeachType.Up && dir == SwipeDirection.Up
		   || _teachType == GameTeachType.Down && dir == SwipeDirection.Down
		   || _teachType == GameTeachType.Left && dir == SwipeDirection.Left
		   || _teachType == GameTeachType.Right && dir == SwipeDirection.Right
		   ){
			return false;
		}else{
			
			return true;
		}
		
	}
	
	void SetTeachPause(GameTeachType type){
		// The requested move is stored before pausing, so that the filter and the Teach... checks
		// know which move resumes play.
		_teachType = type;
		_isTeachPause = true;
		GameManager.GameToPause();
		Debug.Log("NotifTeachGame"+type);
		FUIWindow_GameUIVO ui = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
		ui.SetTeachPause(type);
	}
	
	void SetTeachResume(){
		// Resuming resets _teachType to its default value, which from then on decides which swipes
		// IsTeachNotDirction lets through.
		_isTeachPause = false;
		GameManager.TeachPauseToGame();
		FUIWindow_GameUIVO ui = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
		ui.SetTeachResume();
		
		_teachType = default(GameTeachType);
	}
	
	/// <summary>
	/// The TeachLeft, TeachRight, TeachUp and TeachDown hooks are called from the move starters.
	/// They resume only while paused and only for the matching move.
	/// </summary>
	void TeachLeft(){
		if(!_isTeachPause){
			return;
		}
		if(_teachType == GameTeachType.Left){
			SetTeachResume();
		}
	}
	
	void TeachRight(){
		if(!_isTeachPause){
			return;
		}
		if(_teachType == GameTeachType.Right){
			SetTeachResume();
		}
	}
	
	void TeachUp(){
		if(!_isTeachPause){
			return;
		}
		if(_teachType == GameTeachType.Up){
			SetTeachResume();
		}
	}
	
	void TeachDown(){
		if(!_isTeachPause){
			return;
		}
		if(_teachType == GameTeachType.Down){
			SetTeachResume();
		}
	}
	
	/// <summary>
	/// 进入敌人碰撞区的处理
	/// </summary>
	public void SetInHitEnemy()
	{
			// Forces the target lane to the centre. MoveTo then steers the hero there.
			numberLaneNew = 0;
	}
	
	/// <summary>
	/// 是否强制改变摄像机的Y值
	/// </summary>
	/// <returns></returns>
	public bool IsCameraTargetY()
	{
		// The checks run in order: never during a jump or set-down; always while a drop is still
		// open; otherwise only when grounded or flying.
		if(animateJump){
			return false;
		}
		if(isSetDown){
			return false;
		}
		if(!IsDropOver()){
			return true;
		}
		if(IsGrounded() || IsFly()){
			return true;
		}
		return false;
	}
	
	public void StopSound(){
		// Releases the fly sound and every coin sound still playing, then empties the coin sound
		// list. ResumeSound restarts only the plane sound, and only while flying.
		if(flySound != null && !flySound.isRelease){
			flySound.Release();
		}
		if(goldSoundList != null){
			for(int i=0; i< goldSoundList.Count; i++){
				if(goldSoundList[i] != null && !goldSoundList[i].isRelease){
					goldSoundList[i].Release();
				}
			}
			goldSoundList.Clear();
			
		}
	}
	
	public void ResumeSound(){
		if(IsFly()){
			flySound = AudioManager.PlaySound(SoundId.plane_sound, 0);
		}
	}

	EffectBase footballEffect;
	EffectBase goalDestroyEffect;
	SoundNode ball_bgm;
	
	/// <summary>
	/// Spawns the pooled ball if needed and moves it from original to targetPos, with an empty
	/// completion callback. If the effect has no FootBall component, nothing moves.
	/// </summary>
	public void PassBallToMe(Vector3 original, Vector3 targetPos)
	{
		if (footballEffect == null) {
			footballEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase (EffectId.hero_Football);
		}
		
		FootBall ball = footballEffect.GetComponent<FootBall>();
		if (ball == null) {
			return;
		}
		ball.StartMove (original, targetPos, delegate {
		});
	}

	public void KeepBall()
	{
		// Spawns the ball if needed, attaches it at the hero's origin with no rotation, and sets
		// it following. The ball music starts only if none is playing, so picking the ball up
		// again does not stack music.
		if (footballEffect == null) {
			footballEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase (EffectId.hero_Football);
		}
		
		footballEffect.transform.parent = _thisTransform;
		footballEffect.transform.localPosition = Vector3.zero;
		footballEffect.transform.localRotation = Quaternion.identity;
		
		FootBall ball = footballEffect.GetComponent<FootBall>();
		ball.PlayAnimation("FollowRun",false,true);

		AudioManager.PlaySound(SoundId.receive_ball,0);
		if (ball_bgm == null) {
			ball_bgm = AudioManager.PlaySound(SoundId.ball_bgm, 0);
		}
	}

	public void ShootAtTheGoal(Vector3 targetPos)
	{
		if (footballEffect == null) {
			return;
		}
		
		FootBall ball = footballEffect.GetComponent<FootBall>();
		if (ball == null) {
			return;
		}

		StartCoroutine (ToShootRoutine (ball, targetPos));
	}

	IEnumerator ToShootRoutine(FootBall ball, Vector3 targetPos)
	{
		// The ball stops following, and after one frame the lane is read and the shoot triggers
		// fire on the hero and the ball. Both happen before the 0.75 s wait, so the reward uses
		// the lane from the moment the hero kicked.
		StopBall ();

		yield return null;
		int shootLane = (int)numberLaneNew;
		SetTrigger (TRIGGER_TO_SHOOT);
		ball.PlayAnimation (TRIGGER_TO_SHOOT);

		yield return new WaitForSeconds (0.75f);

		// The ball is detached so it moves in world space. Its ball1 child is shown during the
		// flight and hidden when it lands.
		ball.transform.parent = null;
		var effect = ball.transform.Find ("ball1");
		if(effect != null)
			effect.gameObject.SetActive (true);

		AudioManager.PlaySound(SoundId.shoot_ball,0);
		ball.StartMove (GetPlayerPos(), targetPos, delegate {
			if(effect != null)
				effect.gameObject.SetActive (false);
			if (footballEffect != null) {
				SingletonManagerBase<EffectPoolManager>.GetInstance ().Despawn (footballEffect.transform);
				footballEffect = null;
			}
			BreakGoal(targetPos);
			var goalAward = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<GoalAwardInfoPO>(SingletonManagerBase<TerrainManagerV3>.GetInstance().footballRewardType);
			// On arrival, the ball goes back to the pool and the goal breaks. The reward is taken
			// from the goal award list at shootLane + 1, so lanes -1, 0 and 1 read entries 0, 1
			// and 2. It is added as currency and announced to the UI.
			var award = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(goalAward.goalPrizeList[shootLane+1]);
			SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency((Currency)award.value1,award.value2,false);
			PushGameUIAddCurrencyEvent((Currency)award.value1,award.value2,false);
		});

	}

	private void BreakGoal(Vector3 effectPos)
	{
		
		// In each shown terrain, objects with dataOriginId 104521 get their Animator's Destroy
		// flag set, and those with 85 are killed. The search stops after the first terrain that
		// had exactly two matches. The ball music is then released.
		var terrains = SingletonManagerBase<TerrainManagerV3>.GetInstance().ShowTerrains;
		foreach(var show in terrains)
		{
			int findCount = 0;
			var childs = show.terrain.ChildDic;
			foreach(var item in childs)
			{
				if(item.Value.Data.dataOriginId == 104521)
				{
					var anim = item.Value.GetComponentInChildren<Animator>();
					if(anim != null)
					{
						anim.SetBool("Destroy", true);
					}
					findCount ++;
				}
				if(item.Value.Data.dataOriginId == 85)
				{
					item.Value.CallThisDieDelegate();
					findCount ++;
				}
			}
			if(findCount == 2)
				break;
		}
		if (ball_bgm != null) {
			ball_bgm.Release();
			ball_bgm = null;
		}
		// The break effect spawns only when none exists, 3 units above the shot target.
		// ReleaseGame returns it to the pool.
		if (goalDestroyEffect == null) {
			goalDestroyEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase (EffectId.goal_destroy_effect);
			goalDestroyEffect.transform.localPosition = effectPos + new Vector3 (0, 3,0);
			goalDestroyEffect.transform.localRotation = Quaternion.identity;
		}
	}
	
	public void StopBall()
	{
		// Stops the follow animation and sets the ball idle. With no ball or no FootBall
		// component, nothing happens.
		if (footballEffect == null) {
			return;
		}
		
		FootBall ball = footballEffect.GetComponent<FootBall>();
		if(ball == null)
			return;

		ball.PlayAnimation ("FollowRun",false,false);
		ball.PlayAnimation ("Idle");
	}

	private static System.Action mw;

	public void ShovelBall(bool shovel)
	{
		if (footballEffect == null) {
			return;
		}
	}

	/// <summary>
	/// Air tricks play only when air is true: type 1 plays BackJump, type 2 RollJump, and any other
	/// type StandJump.
	/// </summary>
	public void AirDribbling(bool air, int type)
	{
		if (footballEffect == null) {
			return;
		}

		FootBall ball = footballEffect.GetComponent<FootBall>();
		if(ball == null)
			return;
		if (air) {
			if(type ==1)
				ball.PlayAnimation ("BackJump");
			else if(type==2)
				ball.PlayAnimation ("RollJump");
			else
				ball.PlayAnimation ("StandJump");
		}
	}

	/// <summary>
	/// Returns the cached transform that all movement here uses.
	/// </summary>
	public Transform GetT(){
		return _thisTransform;
	}
}
