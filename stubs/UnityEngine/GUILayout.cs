// Stand-in for UnityEngine.GUILayout: immediate-mode GUI, which draws nothing here.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Label(string text) { }
	}
}
