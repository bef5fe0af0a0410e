// Stand-in for Unity's player loop and Time: the host calls EngineLoop.Step once a frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static float step, fixedStepTime;
		internal static bool inFixedStep;
		public static float time { get; internal set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : step; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class EngineLoop
	{
		// Behaviours that have had their Awake, in that order.
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static bool quitRequested;
		public static bool HasQuit { get; private set; }

		// One frame: time, Start, FixedUpdate steps, Update, coroutines, animators, LateUpdate, end of frame, destroys.
		public static void Step(float deltaTime)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = deltaTime;
			Time.unscaledTime += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.step = deltaTime * Time.timeScale;
			Time.time += Time.step;
			SendAll("Start");
			Time.inFixedStep = true;
			while (Time.fixedDeltaTime > 0f && Time.fixedStepTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.fixedStepTime += Time.fixedDeltaTime;
				SendAll("FixedUpdate");
				Physics.Simulate();
				Coroutine.Run(Coroutine.Phase.Fixed);
			}
			Time.inFixedStep = false;
			SendAll("Update");
			Coroutine.Run(Coroutine.Phase.Update);
			Animator.Advance();
			SendAll("LateUpdate");
			Coroutine.Run(Coroutine.Phase.EndOfFrame);
			DestroyDue();
			Input.EndFrame();
			if (quitRequested) Quit();
		}

		// Runs Start on the behaviours that haven't run it, as the next frame begins: a host delivers input after it.
		public static void RunStarts() { SendAll("Start"); }

		static void SendAll(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.isActiveAndEnabled) continue;
				if (message == "Start") { if (!b.started) { b.started = true; b.Send(message); } }
				else if (b.started) b.Send(message);
			}
		}

		static void DestroyDue()
		{
			for (int i = 0; i < pendingDestroys.Count; i++)
			{
				KeyValuePair<Object, float> d = pendingDestroys[i];
				if (d.Value > Time.time) continue;
				pendingDestroys.RemoveAt(i--);
				d.Key.Kill();
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		public static void SetPause(bool paused) { SendToAll("OnApplicationPause", paused); }
		public static void SetFocus(bool focused) { SendToAll("OnApplicationFocus", focused); }

		// What Unity does when the player quits: OnApplicationQuit, then every object is destroyed.
		public static void Quit()
		{
			if (HasQuit) return;
			HasQuit = true;
			SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			DestroyAll();
		}

		static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed) b.Send(message, arg);
		}

		static void DestroyAll()
		{
			// OnDestroy may create objects again (a singleton asked for); those go too.
			for (int round = 0; round < 10 && GameObject.all.Count > 0; round++)
				foreach (GameObject go in GameObject.all.ToArray())
					if (go.transform.parent == null) go.Kill();
			pendingDestroys.Clear();
			behaviours.Clear();
		}

		// Destroys every object and clears time, coroutines and the stand-ins' caches, for a new start.
		public static void Reset()
		{
			DestroyAll();
			Coroutine.Clear();
			HasQuit = quitRequested = false;
			Time.time = Time.unscaledTime = Time.realtimeSinceStartup = Time.unscaledDeltaTime = Time.step = Time.fixedStepTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Resources.Clear();
			SceneManagement.SceneManager.LoadScene(null);
			PlayerPrefs.Clear();
		}
	}
}
