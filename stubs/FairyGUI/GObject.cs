// Stand-in for FairyGUI's GObject, GComponent, GRoot, DisplayObject and GoWrapper: a plain UI tree that draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	// Each UI object owns a real GameObject (the windows add their scripts to it), parented as the UI tree is.
	public class DisplayObject
	{
		public GameObject gameObject { get; private set; }
		public Transform cachedTransform { get { return gameObject.transform; } }

		public DisplayObject() : this("DisplayObject") { }
		internal DisplayObject(string name) { gameObject = new GameObject(name); }
	}

	public class GoWrapper : DisplayObject
	{
		public GameObject wrapTarget { get; set; }

		public GoWrapper() : base("GoWrapper") { }
		/// <summary>
		/// The target is only stored here; FairyGUI's GoWrapper reparents the wrapped GameObject
		/// under itself and renders it.
		/// </summary>
		public GoWrapper(GameObject target) : this() { wrapTarget = target; }
	}

	public class GObject
	{
		public string name = string.Empty;
		public object data;
		public GComponent parent { get; internal set; }
		public DisplayObject displayObject { get; private set; }
		public bool isDisposed { get; private set; }
		public float x, y, z;
		public float width, height;
		public float scaleX = 1f, scaleY = 1f;
		public float alpha = 1f;
		public bool visible = true, touchable = true, grayed;
		public int sortingOrder;
		EventListener _onClick;

		public GObject() { displayObject = new DisplayObject(GetType().Name); }

		public EventListener onClick { get { return _onClick ?? (_onClick = new EventListener(this, "onClick")); } }

		public virtual string text { get; set; }
		public virtual string icon { get; set; }

		public Vector2 xy { get { return new Vector2(x, y); } set { SetXY(value.x, value.y); } }
		public Vector3 position { get { return new Vector3(x, y, z); } set { SetPosition(value.x, value.y, value.z); } }
		public Vector2 size { get { return new Vector2(width, height); } set { SetSize(value.x, value.y); } }
		public Vector2 scale { get { return new Vector2(scaleX, scaleY); } set { SetScale(value.x, value.y); } }
		/// <summary>
		/// These setters only store values, as do the x, y, scale, alpha and visible fields;
		/// FairyGUI applies them to the display object, so nothing here moves, scales or hides the
		/// GameObject.
		/// </summary>
		public void SetXY(float xv, float yv) { x = xv; y = yv; }
		public void SetPosition(float xv, float yv, float zv) { x = xv; y = yv; z = zv; }
		public void SetSize(float w, float h) { width = w; height = h; }
		public void SetSize(float w, float h, bool ignorePivot) { SetSize(w, h); }
		public void SetScale(float sx, float sy) { scaleX = sx; scaleY = sy; }

		public GComponent asCom { get { return this as GComponent; } }
		public GButton asButton { get { return this as GButton; } }

		// Positions add up through the parents (scaled by each one's scale) to GRoot's space.
		public Vector2 LocalToGlobal(Vector2 pt)
		{
			for (GObject o = this; o != null && !(o is GRoot); o = o.parent)
				pt = new Vector2(o.x + pt.x * o.scaleX, o.y + pt.y * o.scaleY);
			return pt;
		}

		public Vector2 GlobalToLocal(Vector2 pt)
		{
			if (this is GRoot) return pt;
			if (parent != null) pt = parent.GlobalToLocal(pt);
			return new Vector2(scaleX == 0f ? 0f : (pt.x - x) / scaleX, scaleY == 0f ? 0f : (pt.y - y) / scaleY);
		}

		public void MakeFullScreen() { SetSize(GRoot.inst.width, GRoot.inst.height); }

		public void RemoveFromParent()
		{
			if (parent != null) parent.RemoveChild(this);
		}

		public virtual void Dispose()
		{
			if (isDisposed) return;
			isDisposed = true;
			RemoveFromParent();
			UnityEngine.Object.Destroy(displayObject.gameObject);
		}

		// Runs after the package has built the object's children, before ConstructFromXML.
		internal virtual void Setup() { }
	}

	public class GComponent : GObject
	{
		readonly List<GObject> children = new List<GObject>();
		internal readonly List<Controller> controllers = new List<Controller>();
		internal readonly List<Transition> transitions = new List<Transition>();
		public bool fairyBatching;

		public int numChildren { get { return children.Count; } }
		public GObject[] GetChildren() { return children.ToArray(); }

		public GObject AddChild(GObject child) { return AddChildAt(child, children.Count); }

		public virtual GObject AddChildAt(GObject child, int index)
		{
			if (index < 0 || index > children.Count) throw new Exception("Invalid child index");
			if (child.parent == this)
			{
				SetChildIndex(child, index);
				return child;
			}
			child.RemoveFromParent();
			children.Insert(index, child);
			child.parent = this;
			child.displayObject.cachedTransform.SetParent(displayObject.cachedTransform, false);
			return child;
		}

		public GObject RemoveChild(GObject child) { return RemoveChild(child, false); }

		public GObject RemoveChild(GObject child, bool dispose)
		{
			int index = children.IndexOf(child);
			if (index >= 0) RemoveChildAt(index, dispose);
			return child;
		}

		public virtual GObject RemoveChildAt(int index, bool dispose)
		{
			if (index < 0 || index >= children.Count) throw new Exception("Invalid child index");
			GObject child = children[index];
			children.RemoveAt(index);
			child.parent = null;
			if (child.displayObject.gameObject) child.displayObject.cachedTransform.SetParent(null, false);
			if (dispose) child.Dispose();
			return child;
		}

		public void RemoveChildren() { RemoveChildren(0, -1, false); }

		public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
		{
			if (endIndex < 0 || endIndex >= children.Count) endIndex = children.Count - 1;
			for (int i = beginIndex; i <= endIndex; i++) RemoveChildAt(beginIndex, dispose);
		}

		public GObject GetChildAt(int index)
		{
			if (index < 0 || index >= children.Count) throw new Exception("Invalid child index");
			return children[index];
		}

		public GObject GetChild(string childName) { return children.Find(c => c.name == childName); }

		public void SetChildIndex(GObject child, int index)
		{
			int old = children.IndexOf(child);
			if (old < 0) throw new ArgumentException("Not a child of this container");
			children.RemoveAt(old);
			children.Insert(Math.Max(0, Math.Min(index, children.Count)), child);
		}

		public Controller GetControllerAt(int index) { return controllers[index]; }
		public Controller GetController(string controllerName) { return controllers.Find(c => c.name == controllerName); }
		public Transition GetTransitionAt(int index) { return transitions[index]; }
		public Transition GetTransition(string transitionName) { return transitions.Find(t => t.name == transitionName); }

		public virtual void ConstructFromXML(FairyGUI.Utils.XML xml) { }

		public override void Dispose()
		{
			if (isDisposed) return;
			foreach (Transition t in transitions) t.Stop(false, false);
			for (int i = children.Count - 1; i >= 0; i--) children[i].Dispose();
			base.Dispose();
		}
	}

	public class GRoot : GComponent
	{
		static GRoot _inst;
		public static float contentScaleFactor = 1f;

		// The root of the shown UI, under the hidden Stage object; made anew after the engine destroyed it.
		public static GRoot inst
		{
			get
			{
				if (_inst == null || !_inst.displayObject.gameObject)
				{
					// The root keeps this fixed size here, so MakeFullScreen always gives 750 by
					// 1334; FairyGUI sizes GRoot from the screen size divided by
					// contentScaleFactor.
					_inst = new GRoot { name = "GRoot", width = 750f, height = 1334f };
					_inst.displayObject.cachedTransform.SetParent(StageEngine.inst.transform, false);
				}
				return _inst;
			}
		}
	}
}
