/*
 * Drives the game camera. An Animator moves it on the home screen and into a run, and then the
 * script follows the player in each LateUpdate. CallStart fetches the player and sets the
 * Animator's toGame flag. A coroutine waits one second, turns the Animator off and sets
 * isBeginStart, and only after that does LateUpdate move the transform. Each follow step aims at
 * originPoint plus targetPos and adds the shake offset from CameraShakeController. The tunnel flag
 * is static, so every instance shares it.
 */
using FairyGUI;

using System.Collections;
using UIWorld;
using UnityEngine;
using UnityEngine.UI;

public class CameraController : MonoBehaviour
{
	private const string ANI_HOME = "HomeCameraAni";
	private const string ANI_HOME_TO_GAME = "HomeToGameCameraAni";
	private const string ANI_PARAM_TO_GAME = "toGame";

	public Vector3 originHomePoint = Vector3.zero;
	public Vector3 originHomeAnglePoint = Vector3.zero;
	public float originHomeFieldView = 45;

	public Vector3 originPoint = Vector3.zero;
	public Vector3 originAngle = Vector3.zero;
	public float originFieldView = 44.1f;

	///偏移表现区别:参数1 最快到达目标区 值越小偏移越快
	private float moveZTime = 0.05f;
	public float moveXTime = 0.1f;
	private float moveYTime = 0.15f;

	/// <summary>
	/// Outside a tunnel the player's x is scaled by this before the camera aims at it: a player at
	/// x = 4 gives a target x of 4 × 0.775 = 3.1, so the camera moves sideways less than the player
	/// does.
	/// </summary>
	public float moveLRWidthScale = 0.775f;

	/// <summary>
	/// Offset from originPoint that the camera aims at. Follow steps rewrite x and z every frame,
	/// but y changes only through SetTargetY or CallGameRevive, so outside a tunnel it keeps its
	/// last value.
	/// </summary>
	private Vector3 targetPos = Vector3.zero;
	private Camera _camera;
	private Animator _cameraAnimator;
	/// <summary>
	/// SmoothDamp keeps its speed in these between frames, one per axis; no call in this class
	/// resets them.
	/// </summary>
	private float velocityX = 0;
	private float velocityY = 0;
	private float velocityZ = 0;
	private PlayerController playerController;
	private bool notFollow = false;

	public Camera Camera { get { return _camera; } }

	void Awake()
	{
		_camera = this.GetComponent<Camera>();
		_cameraAnimator = this.GetComponent<Animator>();

		GameManager.GetInstance().CameraContrl = this;
	}

	void Start()
	{
	}

	public void CallCameraHome()
	{
		Vector3 homePoint = this.originHomePoint;
		this.transform.position = homePoint;
		this.transform.eulerAngles = this.originHomeAnglePoint;
		this._camera.fieldOfView = this.originHomeFieldView;

		_cameraAnimator.enabled = true;
		_cameraAnimator.SetBool(ANI_PARAM_TO_GAME, false);
		_cameraAnimator.Play(ANI_HOME);
	}

	private bool isBeginStart = false;
	public void CallStart()
	{
		isPause = false;

		notFollow = false;
		targetPos = Vector3.zero;

		playerController = PlayerManager.GetInstance().GetPlayerCtrl();
		_cameraAnimator.enabled = true;
		_cameraAnimator.SetBool(ANI_PARAM_TO_GAME, true);

		StartCoroutine(StartCameraFollowPlayer());
	}

	public void CallOnlyShowPlayer()
	{

	}

	public void CallShowAll()
	{

	}

	/// <summary>
	/// WaitForSeconds counts scaled time. The Animator is turned off first so its clip no longer
	/// writes the transform that LateUpdate is about to move.
	/// </summary>
	private IEnumerator StartCameraFollowPlayer()
	{
		yield return new WaitForSeconds(1f);
		_cameraAnimator.enabled = false;
		isBeginStart = true;
		this.transform.eulerAngles = originAngle;
	}

	public void CallRelease()
	{
		isPause = false;
		isBeginStart = false;
		playerController = null;
		isInTunnel = false;
		this.isInTunnelSetMovex = false;

		_cameraAnimator.enabled = true;
		_cameraAnimator.SetBool(ANI_PARAM_TO_GAME, false);
		_cameraAnimator.Play(ANI_HOME);
	}

	public void CallGameOver(PlayerDieAniType dieAniType)
	{
		if (dieAniType == PlayerDieAniType.dynamicFront)
		{
			notFollow = true;
		}
	}

	public void CallGameRevive()
	{
		notFollow = false;
		// Unlike the follow steps, this places the camera at once. It uses the player's y directly
		// and the outside-tunnel x scale, and adds 0.01 on each axis.
		targetPos.x = playerController.transform.position.x * moveLRWidthScale;
		targetPos.z = playerController.transform.position.z;
		targetPos.y = playerController.transform.position.y;

		Vector3 moveVector = originPoint + targetPos;
		this.transform.position = moveVector + CameraShakeController.Instance.UpdateShakeController() + new Vector3(0.01f, 0.01f, 0.01f); ;
	}

	public bool isPause;

	public void SetPause()
	{
		isPause = true;
	}

	public void SetResume()
	{
		isPause = false;
	}

	void LateUpdate()
	{
		// Nothing moves while paused, before the start coroutine finishes, or with no player. With
		// notFollow set after a dynamicFront death, the camera tracks the lane instead of the
		// player.
		if (isPause) return;
		/*跟相机对准玩家,相机有偏移，向量不在Z轴*/
		/*相机是根据玩家的位置跟随*/
		if (!isBeginStart) return;
		if (playerController == null) return;
		if (!notFollow)
		{
			this.UpdateFollowV2();
		}
		else
		{
			UpdateNotFollow();
		}
	}
	private bool isInTunnelSetMovex = false;

	/// <summary>
	/// Runs one follow step with x and z snapped while y still eases toward its target, then clears
	/// the flag again before returning.
	/// </summary>
	public void SetMoveX()
	{
		this.isInTunnelSetMovex = true;
		this.UpdateFollowV2();
		this.isInTunnelSetMovex = false;
	}
	static bool isInTunnel = false;
	public void SetInTunnel()
	{
		isInTunnel = true;
	}

	public void SetOutTunnel()
	{
		isInTunnel = false;
	}
	public static bool IsInTunnel()
	{
		return isInTunnel;
	}

	public void SetTargetY(float y)
	{
		if (isInTunnel)
		{
			// In a tunnel the target is lowered: a player y of 5 gives targetPos.y = 2.8.
			y -= 2.2f;
		}
		targetPos.y = y;
	}
	private void UpdateTargetTunnel()
	{
		if (IsInTunnel())
		{
			SetTargetY(playerController.transform.position.y);
		}
	}

	public void UpdateFollowV2()
	{
		UpdateTargetTunnel();
		float moveW = isInTunnel ? 1 : moveLRWidthScale;
		targetPos.x = playerController.transform.position.x * moveW;
		targetPos.z = playerController.transform.position.z;
		float cameraX = 0;
		float cameraY = 0;
		float cameraZ = 0;
		float px = originPoint.x + targetPos.x;
		float py = originPoint.y + targetPos.y;
		float pz = originPoint.z + targetPos.z;
		Vector3 cur = this.transform.position;
		if (isInTunnelSetMovex)
		{
			cameraX = px;
		}
		else
		{
			cameraX = Mathf.SmoothDamp(cur.x, px, ref velocityX, moveXTime);
		}
		if (isInTunnelSetMovex)
		{
			cameraZ = pz;
		}
		else
		{
			cameraZ = Mathf.SmoothDamp(cur.z, pz, ref velocityZ, moveZTime);
		}
		// While flying, y uses Lerp with a fixed fraction and moves 15% of the gap each frame, so
		// from 10 toward 30 it reaches 13; otherwise y is smoothed like x and z.
		if (playerController.IsFly())
		{
			cameraY = Mathf.Lerp(cur.y, py, moveYTime);
			this.transform.position = new Vector3(cameraX, cameraY, cameraZ) + CameraShakeController.Instance.UpdateShakeController();
		}
		else
		{
			cameraY = Mathf.SmoothDamp(cur.y, py, ref velocityY, moveYTime);
			this.transform.position = new Vector3(cameraX, cameraY, cameraZ) + CameraShakeController.Instance.UpdateShakeController();
		}
	}

	/// <summary>
	/// Follow step that differs from UpdateFollowV2: y follows the player when IsCameraTargetY is
	/// true, a tunnel lowers y by 2 rather than 2.2, and z is smoothed even while x is snapped.
	/// </summary>
	public void UpdateFollow()
	{
		float moveW = isInTunnel ? 1 : moveLRWidthScale;
		targetPos.x = playerController.transform.position.x * moveW;
		targetPos.z = playerController.transform.position.z;
		if (playerController.IsCameraTargetY())
		{
			targetPos.y = playerController.transform.position.y;
		}
		if (isInTunnel)
		{
			targetPos.y = playerController.transform.position.y - 2f;
		}

		Vector3 moveVector = originPoint + targetPos;

		Vector3 cur = this.transform.position;
		float cameraX = 0;
		if (isInTunnelSetMovex)
		{
			cameraX = moveVector.x;
		}
		else
		{
			cameraX = Mathf.SmoothDamp(cur.x, moveVector.x, ref velocityX, moveXTime);
		}

		float cameraY = 0;
		float cameraZ = Mathf.SmoothDamp(cur.z, moveVector.z, ref velocityZ, moveZTime);
		if (playerController.IsFly())
		{
			cameraY = Mathf.Lerp(cur.y, moveVector.y, moveYTime);

			this.transform.position = new Vector3(cameraX, cameraY, cameraZ) + CameraShakeController.Instance.UpdateShakeController();
		}
		else
		{
			cameraY = Mathf.SmoothDamp(cur.y, moveVector.y, ref velocityY, moveYTime);

			this.transform.position = new Vector3(cameraX, cameraY, cameraZ) + CameraShakeController.Instance.UpdateShakeController();
		}
	}

	private void UpdateNotFollow()
	{
		// Aims at the lane rather than the player: lane 1 gives 1 × 4 × 0.775 = 3.1. Only x is
		// smoothed; y and z jump to the target.
		targetPos.x = playerController.NumberLaneNew * 4 * moveLRWidthScale;
		Vector3 cur = this.transform.position;
		Vector3 moveVector = originPoint + targetPos;
		float cameraX = Mathf.SmoothDamp(cur.x, moveVector.x, ref velocityX, moveXTime);
		float cameraY = moveVector.y;
		float cameraZ = moveVector.z;
		this.transform.position = new Vector3(cameraX, cameraY, cameraZ) + CameraShakeController.Instance.UpdateShakeController();
	}
}
