// Stand-in for Unity's coroutines and yield instructions, resumed by EngineLoop.Step.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Coroutines keep a stack of enumerators, so a yielded IEnumerator runs nested until it ends.
	/// The yielded value decides which phase of Run resumes it: fixed, update or end of frame;
	/// after another coroutine is done; after an AsyncOperation is done; or on a later frame once
	/// WaitForSeconds' scaled time has passed. A routine ends when it throws or when its owner is
	/// destroyed or inactive.
	/// </summary>
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// Waits while keepWaiting is true; the loop runs it as a nested routine, as Unity does.
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Fixed, Update, EndOfFrame }

		static readonly List<Coroutine> running = new List<Coroutine>();
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		int waitFrame;
		float waitUntil;
		internal bool done;

		Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine(owner, routine);
			running.Add(c);
			c.Advance();
			return c;
		}

		internal void Stop() { done = true; }

		internal static void StopAll(MonoBehaviour owner, IEnumerator routine = null)
		{
			foreach (Coroutine c in running)
				if (ReferenceEquals(c.owner, owner) && (routine == null || ReferenceEquals(c.routine, routine))) c.done = true;
		}

		internal static void Clear() { running.Clear(); }

		// Resumes the routines whose wait is over at this point of the frame.
		internal static void Run(Phase phase)
		{
			foreach (Coroutine c in running.ToArray())
				if (!c.done && c.Ready(phase)) c.Advance();
			running.RemoveAll(c => c.done);
		}

		bool Ready(Phase phase)
		{
			if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
			if (waitFor is AsyncOperation) return phase == Phase.Update && ((AsyncOperation)waitFor).isDone;
			if (waitFor is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (waitFor is WaitForFixedUpdate) return phase == Phase.Fixed;
			return phase == Phase.Update && Time.frameCount > waitFrame && Time.time >= waitUntil;
		}

		void Advance()
		{
			while (!done)
			{
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e, owner); done = true; return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { stack.Push((IEnumerator)current); continue; }
				waitFor = current;
				waitFrame = Time.frameCount;
				waitUntil = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).seconds : 0f;
				return;
			}
		}
	}
}
