// Stand-in for FairyGUI's SwipeGesture: the velocity that the game's swipe handlers read.
using UnityEngine;

namespace FairyGUI
{
	public class SwipeGesture
	{
		public Vector2 velocity;
	}
}
