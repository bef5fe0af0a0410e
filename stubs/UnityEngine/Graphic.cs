// Stand-in for UnityEngine.UI.Graphic, the base of Unity's UI visuals (none of which the game uses).
namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour { }
}
