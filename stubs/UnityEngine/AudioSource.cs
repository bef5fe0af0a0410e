// Stand-in for UnityEngine.AudioSource: holds what plays and how loud; a clip plays for its length, silently.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool playing;
		float startTime;

		public AudioClip clip;
		public float volume = 1f;
		public bool mute, loop;

		// Without a clip nothing plays, as in Unity.
		public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime - startTime < clip.length); } }

		public void Play()
		{
			playing = true;
			startTime = Time.unscaledTime;
		}
		public void Stop() { playing = false; }
	}
}
