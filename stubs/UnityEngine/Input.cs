// Stand-in for UnityEngine.Input: keys that the host presses and releases between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

		public static void ResetInputAxes()
		{
			held.Clear();
			pressed.Clear();
			released.Clear();
		}

		// Host side: a key goes down or up; GetKeyDown/GetKeyUp see the change until EndFrame.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down ? held.Add(key) : held.Remove(key)) (down ? pressed : released).Add(key);
		}

		// Called by the frame loop at the end of each frame.
		public static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
		}
	}
}
