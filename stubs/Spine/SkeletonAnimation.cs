// Stand-in for Spine.Unity: src/ only imports the namespace, so it holds the skeleton component type and nothing more.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour { }
}
