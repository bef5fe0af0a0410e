// Stand-in for UnityEngine.AudioListener: the ears of the scene; holds the master volume.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
