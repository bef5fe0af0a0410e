// Stand-in for UnityEngine.EventSystems.UIBehaviour, the base of Unity's UI components (none of which the game uses).
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}
