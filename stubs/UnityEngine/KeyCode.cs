// Stand-in for UnityEngine.KeyCode: the keys the game reads, with Unity's values.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Return = 13, Escape = 27,
		A = 97, D = 100, J = 106, S = 115, U = 117, W = 119,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}
}
