// Stand-in for DOTween (DG.Tweening): tweens that a hidden runner advances on the Unity frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }

	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, waited, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1, completedLoops;
		internal LoopType loopType;
		internal bool independentUpdate, autoKill = true, started, playing = true, active = true;
		internal TweenCallback onUpdate, onComplete, onKill;

		internal abstract void Startup();
		internal abstract void Apply(float easedPosition);

		internal void Advance(float dt)
		{
			if (!playing) return;
			if (waited < delay)
			{
				waited += dt;
				if (waited < delay) return;
				dt = waited - delay;
			}
			if (!started) { started = true; Startup(); }
			elapsed += dt;
			bool complete = false;
			if (duration <= 0f || elapsed >= duration)
			{
				int passed = duration <= 0f ? 1 : (int)(elapsed / duration);
				completedLoops += passed;
				elapsed -= passed * duration;
				if (loops >= 0 && completedLoops >= loops) { completedLoops = loops; elapsed = duration; complete = true; }
			}
			float t = duration <= 0f ? 1f : elapsed / duration;
			// A yoyo runs every other loop backwards.
			if (loopType == LoopType.Yoyo && (complete ? completedLoops - 1 : completedLoops) % 2 == 1) t = 1f - t;
			Apply(Evaluate(ease, t));
			if (onUpdate != null) onUpdate();
			if (!complete) return;
			playing = false;
			if (onComplete != null) onComplete();
			if (autoKill) Kill(false);
		}

		public void Kill(bool complete = false)
		{
			if (!active) return;
			if (complete && completedLoops != loops)
			{
				if (!started) { started = true; Startup(); }
				Apply(Evaluate(ease, loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0f : 1f));
				if (onComplete != null) onComplete();
			}
			active = false;
			playing = false;
			if (onKill != null) onKill();
		}

		static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
				case Ease.InOutSine: return 0.5f - 0.5f * (float)Math.Cos(t * Math.PI);
				case Ease.InQuad: return t * t;
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
				default: return t * (2f - t); // OutQuad, DOTween's default ease
			}
		}
	}

	// The settings are Tweener's own methods, so a chain needs no using of DG.Tweening.
	public abstract class Tweener : Tween
	{
		public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
		/// <summary>
		/// Loops and, below, delay change here even after the tween has started; DOTween leaves
		/// both as they were once a tween has started.
		/// </summary>
		public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops == 0 ? 1 : loops;
			this.loopType = loopType;
			return this;
		}
		public Tweener SetDelay(float delay) { this.delay = delay; return this; }
		public Tweener SetUpdate(bool isIndependentUpdate) { independentUpdate = isIndependentUpdate; return this; }
		public Tweener SetAutoKill(bool autoKillOnCompletion = true) { autoKill = autoKillOnCompletion; return this; }
		public Tweener OnUpdate(TweenCallback action) { onUpdate = action; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
		public Tweener OnKill(TweenCallback action) { onKill = action; return this; }
		public Tweener Pause() { playing = false; return this; }
		public Tweener Play() { if (active && completedLoops != loops) playing = true; return this; }
	}

	sealed class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly T endValue;
		T startValue;

		internal TweenerCore(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Startup() { startValue = getter(); }
		internal override void Apply(float p) { setter(lerp(startValue, endValue, p)); }
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent runner;

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(null, getter, setter, endValue, duration, false);
		}

		public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
		{
			return Add(null, getter, setter, endValue, duration, (a, b, t) => (long)Math.Round(a + (b - a) * (double)t));
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return Add(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		internal static Tweener Add(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, bool snapping)
		{
			return Add(target, getter, setter, endValue, duration, (a, b, t) => snapping ? (float)Math.Round(a + (b - a) * t) : a + (b - a) * t);
		}

		internal static Tweener Add<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<DOTweenComponent>();
			}
			Tweener tween = new TweenerCore<T>(target, getter, setter, endValue, duration, lerp);
			tweens.Add(tween);
			return tween;
		}

		public static int Kill(object target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !Equals(t.target, target)) continue;
				t.Kill(complete);
				count++;
			}
			tweens.RemoveAll(t => !t.active);
			return count;
		}

		public static int KillAll(bool complete = false)
		{
			Tween[] all = tweens.ToArray();
			tweens.Clear();
			foreach (Tween t in all) t.Kill(complete);
			return all.Length;
		}

		internal static void Step(float deltaTime, float unscaledDeltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active) continue;
				try { t.Advance(t.independentUpdate ? unscaledDeltaTime : deltaTime); }
				catch (Exception e)
				{
					// Like DOTween's safe mode: a tween whose target fails is dropped.
					t.active = false;
					Debug.LogException(e);
				}
			}
			tweens.RemoveAll(t => !t.active);
		}
	}

	sealed class DOTweenComponent : MonoBehaviour
	{
		void Update() { DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime); }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.Add(target, () => target.position, v => target.position = v, endValue, duration,
				(a, b, t) => snapping ? Round(a + (b - a) * t) : a + (b - a) * t);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Add(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Add(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Add(target, () => target.position.z, z => { Vector3 p = target.position; p.z = z; target.position = p; }, endValue, duration, snapping);
		}

		// Fast takes the shortest way to the end rotation.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return DOTween.Add(target, () => target.rotation, r => target.rotation = r, Quaternion.Euler(endValue), duration, Quaternion.Slerp);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOTween.Add(target, () => target.localScale, s => target.localScale = s, new Vector3(endValue, endValue, endValue), duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
		{
			return DOTween.Add(target, () => target.GetColor(property), c => target.SetColor(property, c), endValue, duration,
				(a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));
		}

		public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }

		static Vector3 Round(Vector3 v) { return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)); }
	}
}
