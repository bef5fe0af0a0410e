// Stand-in for the Highlighter outline package: src/ only imports the namespace, so it holds the highlight component type and nothing more.
using UnityEngine;

namespace Highlighter
{
	public class HighlighterEffect : MonoBehaviour { }
}
