using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	/// <summary>
	/// Keeps the world bend of the home being run (HomeInfoPO.curveIndex). It registers itself with
	/// GameManager on Awake, as CameraController does.
	/// </summary>
	public class CurvedController : MonoBehaviour
	{
		private int _curveIndex = 0;

		public int CurveIndex { get { return _curveIndex; } }

		void Awake()
		{
			GameManager.GetInstance().CurvedController = this;
		}

		public void CallStart(HomeInfoPO homeInf)
		{
			_curveIndex = homeInf.curveIndex;
		}

		public void CallChange(HomeInfoPO homeInf)
		{
			_curveIndex = homeInf.curveIndex;
		}

		public void CallRelease()
		{
			_curveIndex = 0;
		}
	}
}
