// Stand-in for FairyGUI's Controller, Transition and StageEngine (the hidden object whose Update plays the transitions).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void PlayCompleteCallback();

	public class Controller
	{
		public string name;
		public GComponent parent { get; internal set; }
		readonly string[] pages;
		int _selectedIndex;
		EventListener _onChanged;

		public Controller(string name, string[] pages)
		{
			this.name = name;
			this.pages = pages;
			_selectedIndex = pages.Length > 0 ? 0 : -1;
		}

		public int pageCount { get { return pages.Length; } }
		public EventListener onChanged { get { return _onChanged ?? (_onChanged = new EventListener(this, "onChanged")); } }

		public int selectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if (value == _selectedIndex) return;
				if (value < 0 || value >= pages.Length) throw new IndexOutOfRangeException("Invalid selected index");
				_selectedIndex = value;
				onChanged.Call();
			}
		}

		public string selectedPage
		{
			get { return _selectedIndex < 0 ? null : pages[_selectedIndex]; }
			set { selectedIndex = Math.Max(0, Array.IndexOf(pages, value)); }
		}
	}

	// Plays for its duration (times over, -1 for ever) on the frame loop's unscaled time, then calls back.
	public class Transition
	{
		public readonly string name;
		public readonly GComponent owner;
		public readonly float duration;
		int times;
		float elapsed;
		PlayCompleteCallback onComplete;

		public Transition(GComponent owner, string name, float duration)
		{
			this.owner = owner;
			this.name = name;
			this.duration = duration;
		}

		public bool playing { get; private set; }

		public void Play() { Play(1, 0f, null); }
		public void Play(PlayCompleteCallback onComplete) { Play(1, 0f, onComplete); }
		/// <summary>
		/// Plays forward, as Play does; FairyGUI plays the transition backwards, from its end state
		/// to its start.
		/// </summary>
		public void PlayReverse() { Play(1, 0f, null); }
		public void PlayReverse(PlayCompleteCallback onComplete) { Play(1, 0f, onComplete); }

		public void Play(int times, float delay, PlayCompleteCallback onComplete)
		{
			Stop(true, false);
			this.times = times == 0 ? 1 : times;
			elapsed = -delay;
			this.onComplete = onComplete;
			playing = true;
			StageEngine.Add(this);
		}

		public void Stop() { Stop(true, false); }

		/// <summary>
		/// setToComplete is ignored here; when it is true, FairyGUI moves a stopped transition to
		/// its end state.
		/// </summary>
		public void Stop(bool setToComplete, bool processCallback)
		{
			if (!playing) return;
			playing = false;
			StageEngine.Remove(this);
			PlayCompleteCallback callback = onComplete;
			onComplete = null;
			if (processCallback && callback != null) callback();
		}

		internal void Advance(float dt)
		{
			elapsed += dt;
			if (elapsed < duration) return;
			elapsed = 0f;
			if (times < 0 || --times > 0) return;
			Stop(true, true);
		}
	}

	public class StageEngine : MonoBehaviour
	{
		static StageEngine _inst;
		static readonly List<Transition> playing = new List<Transition>();

		internal static StageEngine inst
		{
			get
			{
				if (!_inst)
				{
					playing.Clear();
					var go = new GameObject("Stage");
					DontDestroyOnLoad(go);
					_inst = go.AddComponent<StageEngine>();
				}
				return _inst;
			}
		}

		internal static void Add(Transition t)
		{
			if (inst && !playing.Contains(t)) playing.Add(t);
		}

		internal static void Remove(Transition t) { playing.Remove(t); }

		void Update()
		{
			foreach (Transition t in playing.ToArray())
				if (t.playing) t.Advance(Time.unscaledDeltaTime);
		}
	}
}
