// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: messages found by reflection, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Components reach their GameObject's lookups. A MonoBehaviour sends Awake once on first
	/// activation, registering in EngineLoop.behaviours, then OnEnable while enabled and active.
	/// Deactivation stops its coroutines and sends OnDisable only after an OnEnable. Teardown sends
	/// OnDestroy only to awoken behaviours. Messages are found by name and argument count through
	/// reflection and cached per type. An exception is logged, and an IEnumerator result starts a
	/// coroutine.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { gameObject.GetComponentsInChildren(includeInactive, result); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

		internal override void DestroyNow()
		{
			// A Transform is not torn down here: its dying mark is cleared and it stays, whereas
			// Unity refuses to destroy a Transform and logs an error.
			if (this is Transform) { dying = false; return; }
			Teardown(true);
			destroyed = true;
			gameObject.components.Remove(this);
		}
		internal virtual void Teardown(bool disable) { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set { if (on != value) { on = value; (this as MonoBehaviour)?.EnabledChanged(); } }
		}
		public bool isActiveAndEnabled { get { return on && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableSent;

		internal void Activate()
		{
			if (destroyed || !gameObject.activeInHierarchy) return;
			if (!awoken)
			{
				awoken = true;
				EngineLoop.behaviours.Add(this);
				Send("Awake");
			}
			if (enabled && !enableSent && !destroyed && gameObject.activeInHierarchy)
			{
				enableSent = true;
				Send("OnEnable");
			}
		}

		internal void Deactivate()
		{
			Coroutine.StopAll(this);
			if (!enableSent) return;
			enableSent = false;
			Send("OnDisable");
		}

		internal void EnabledChanged()
		{
			if (!awoken || destroyed || !gameObject.activeInHierarchy) return;
			if (enabled) Activate();
			else if (enableSent) { enableSent = false; Send("OnDisable"); }
		}

		internal override void Teardown(bool disable)
		{
			if (disable) Deactivate();
			Coroutine.StopAll(this);
			if (awoken) Send("OnDestroy");
		}

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		static MethodInfo FindMessage(Type type, string name, int argCount)
		{
			Dictionary<string, MethodInfo> byName;
			if (!messages.TryGetValue(type, out byName)) messages[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags))
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsAbstract) { found = m; break; }
			return byName[name] = found;
		}

		// Calls a message like Unity does: any visibility, an exception is logged and does not stop the caller.
		internal void Send(string name, object arg = null)
		{
			MethodInfo m = FindMessage(GetType(), name, arg == null ? 0 : 1);
			if (m == null) return;
			object result = null;
			try { result = m.Invoke(this, arg == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, this); }
			var routine = result as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutine.Start(this, routine);
		}
		public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
		public void StopCoroutine(IEnumerator routine) { Coroutine.StopAll(this, routine); }
		public void StopAllCoroutines() { Coroutine.StopAll(this); }

		public static void print(object message) { Debug.Log(message); }
	}
}
