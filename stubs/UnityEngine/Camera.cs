// Stand-in for UnityEngine.Camera: holds its settings and projects points; renders nothing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public float depth;

		// The first enabled camera of an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		// Pixels from the bottom-left corner; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = Screen.height * 0.5f;
			float scale = orthographic ? half / orthographicSize : half / ((float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z);
			return new Vector3(Screen.width * 0.5f + p.x * scale, half + p.y * scale, p.z);
		}
	}
}
