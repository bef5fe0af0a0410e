// Stand-in for UnityEngine.GameObject: a named node with a Transform, components, tag, layer and active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Scene objects are kept in a list, which leaves out templates. activeInHierarchy comes from
	/// an object's own flag and those of its parents, and SetActive sends Awake/OnEnable or
	/// OnDisable down the subtree when that changes. Lookups skip destroyed components. DestroyNow
	/// disables first, then tears the subtree down before detaching it from its parent.
	/// </summary>
	public sealed class GameObject : Object
	{
		// Every object of the scene, in creation order; prefab templates are not among them.
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool template;
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool template)
		{
			this.name = name;
			this.template = template;
			transform = new Transform();
			Attach(transform);
			if (!template) all.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !template && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy != was) Propagate(!was);
		}

		// Runs Awake/OnEnable or OnDisable down the subtree whose activeInHierarchy just changed.
		internal void Propagate(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (on) mb.Activate(); else mb.Deactivate();
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active && !child.destroyed) child.gameObject.Propagate(on);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			(c as MonoBehaviour)?.Activate();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
		{
			result.Clear();
			Collect(result, includeInactive);
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children) child.gameObject.Collect(list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			// Parents are searched whether active or not; Unity's GetComponentInParent without
			// includeInactive returns components only from active objects.
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		internal override void DestroyNow()
		{
			if (activeInHierarchy) Propagate(false);
			Transform parent = transform.parent;
			DestroyTree();
			if (parent != null) parent.children.Remove(transform);
		}
		void DestroyTree()
		{
			dying = true;
			foreach (Component c in components.ToArray())
				if (!c.dying) { c.dying = true; c.Teardown(false); }
			foreach (Transform child in transform.children.ToArray())
				if (!child.gameObject.dying) child.gameObject.DestroyTree();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			all.Remove(this);
		}
	}
}
