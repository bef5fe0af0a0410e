// Stand-in for DarkTonic MasterAudio: src/ only imports the namespace, so it holds the audio manager type and nothing more.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio : MonoBehaviour { }
}
