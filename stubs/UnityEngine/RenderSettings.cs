// Stand-in for UnityEngine.RenderSettings: the scene's fog settings, held and not drawn.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogStartDistance;
		public static float fogEndDistance = 300f;
	}
}
