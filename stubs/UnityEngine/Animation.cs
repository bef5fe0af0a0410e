// Stand-in for UnityEngine.Animation: holds which clip plays and how it wraps; draws nothing.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		string playing;

		public WrapMode wrapMode;
		public bool isPlaying { get { return playing != null; } }

		public bool Play() { playing = ""; return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}
}
