// Stand-in for UnityEngine.AudioClip: a sound's length; there is no audio data.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}
}
