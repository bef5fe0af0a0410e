using UnityEngine;

/// <summary>
/// Script of a home scene prefab. Its first bound object is the point where the falling car's
/// driver appears. A locked home is drawn gray.
/// </summary>
public class HomeControl : DynamicScriptBase
{
	private Transform _carFallRolePoint;
	private MeshRenderer[] _renderers;
	private Vector3 _homePos;

	public Transform CarFallRolePoint
	{
		get { return _carFallRolePoint; }
	}

	protected override void BindingCompent(DllManager dllManager)
	{
		base.BindingCompent(dllManager);
		dllManager.BindingCompent(_thisTransform, 0, out _carFallRolePoint);
	}

	protected override void AwakeBase()
	{
		_renderers = GetComponentsInChildren<MeshRenderer>();
	}

	public void InitHome(int homeId)
	{
		gameObject.name = "Home_" + homeId;
		_homePos = new Vector3(0, 0, Constant.HOME_DEF_Z_OFFSET);
	}

	public void SetMeshRandererGray(bool isGray)
	{
		for (int i = 0; i < _renderers.Length; i++)
		{
			_renderers[i].material.SetColor("_Color", isGray ? Color.gray : Color.white);
		}
	}

	/// <summary>
	/// Keeps the place of the home at the start of the run; HomeManager moves it back while running.
	/// </summary>
	public void StartGame()
	{
		_homePos = _thisTransform.position;
	}

	public void ReleaseGame()
	{
		_thisTransform.position = _homePos;
	}

	/// <summary>
	/// Called before the home is destroyed for another one; its renderers go back to their colour.
	/// </summary>
	public void ReleaseHome()
	{
		SetMeshRandererGray(false);
	}
}
