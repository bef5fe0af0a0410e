// Stand-in for FairyGUI's SwipeGesture: a host raises a swipe on every gesture whose object is still alive.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public class SwipeGesture
	{
		static readonly List<SwipeGesture> gestures = new List<SwipeGesture>();

		public GObject host;
		public Vector2 velocity;
		public EventListener onBegin, onMove, onEnd;

		public SwipeGesture(GObject host)
		{
			this.host = host;
			onBegin = new EventListener(this, "onSwipeBegin");
			onMove = new EventListener(this, "onSwipeMove");
			onEnd = new EventListener(this, "onSwipeEnd");
			gestures.Add(this);
		}

		public void Dispose() { gestures.Remove(this); }

		// One swipe of the finger by delta (screen pixels, y down): begin at rest, move, end.
		public static void Raise(Vector2 delta)
		{
			gestures.RemoveAll(g => g.host.isDisposed);
			foreach (SwipeGesture g in gestures.ToArray())
			{
				g.velocity = Vector2.zero;
				g.onBegin.Call();
				g.velocity = delta;
				g.onMove.Call();
				g.onEnd.Call();
			}
		}
	}
}
