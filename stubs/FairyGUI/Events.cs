// Stand-in for FairyGUI's events: EventListener, EventContext, InputEvent and the callback delegates.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
	public delegate void EventCallback0();
	public delegate void EventCallback1(EventContext context);

	public class InputEvent
	{
		public float x, y;
	}

	public class EventContext
	{
		public object sender;
		public string type;
		public object data;
		public InputEvent inputEvent;
	}

	// The callbacks of one event of one object; Call runs them in the order they were added.
	public class EventListener
	{
		readonly object owner;
		readonly string type;
		readonly List<Delegate> callbacks = new List<Delegate>();

		public EventListener(object owner, string type)
		{
			this.owner = owner;
			this.type = type;
		}

		public void Add(EventCallback1 callback) { AddDelegate(callback); }
		public void Add(EventCallback0 callback) { AddDelegate(callback); }
		public void Remove(EventCallback1 callback) { callbacks.Remove(callback); }
		public void Remove(EventCallback0 callback) { callbacks.Remove(callback); }
		public void Set(EventCallback1 callback) { Clear(); Add(callback); }
		public void Set(EventCallback0 callback) { Clear(); Add(callback); }
		public void Clear() { callbacks.Clear(); }
		public bool isEmpty { get { return callbacks.Count == 0; } }

		void AddDelegate(Delegate callback)
		{
			if (callback != null && !callbacks.Contains(callback)) callbacks.Add(callback);
		}

		public void Call() { Call(null); }

		/// <summary>
		/// All callbacks share one list here; FairyGUI calls every callback that takes a context
		/// before any no-argument one, whatever the order they were added in.
		/// </summary>
		public void Call(object data)
		{
			var context = new EventContext { sender = owner, type = type, data = data, inputEvent = new InputEvent() };
			foreach (Delegate d in callbacks.ToArray())
			{
				var c1 = d as EventCallback1;
				if (c1 != null) c1(context);
				else ((EventCallback0)d)();
			}
		}
	}
}
