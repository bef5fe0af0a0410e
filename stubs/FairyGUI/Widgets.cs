// Stand-in for FairyGUI's widgets: GButton, GTextField, GRichTextField, GTextInput, GLoader, GImage, GGraph, GGroup, GProgressBar, GList and ScrollPane.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void ListItemRenderer(int index, GObject item);

	public class GButton : GComponent
	{
		Controller buttonController;
		GObject titleObject, iconObject;
		string _title, _icon;
		bool _selected;

		// The children named "title" and "icon" show the button's title and icon, as in the editor's button template.
		internal override void Setup()
		{
			buttonController = GetController("button");
			titleObject = GetChild("title");
			iconObject = GetChild("icon");
		}

		public string title
		{
			get { return titleObject != null ? titleObject.text : _title; }
			set { _title = value; if (titleObject != null) titleObject.text = value; }
		}

		public override string text { get { return title; } set { title = value; } }

		public override string icon
		{
			get { return iconObject != null ? iconObject.icon : _icon; }
			set { _icon = value; if (iconObject != null) iconObject.icon = value; }
		}

		// A selected button shows the second page of its "button" controller.
		public bool selected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				if (buttonController != null && buttonController.pageCount > 1) buttonController.selectedIndex = value ? 1 : 0;
			}
		}
	}

	public class GTextField : GObject
	{
		public Color color = Color.black;
		public override string text { get; set; }
	}

	public class GRichTextField : GTextField { }

	public class GTextInput : GTextField { }

	public class GLoader : GObject
	{
		public string url;
		public override string icon { get { return url; } set { url = value; } }
	}

	public class GImage : GObject { }

	public class GGraph : GObject
	{
		public DisplayObject nativeObject { get; private set; }
		public void SetNativeObject(DisplayObject obj) { nativeObject = obj; }
	}

	public class GGroup : GObject { }

	public class GProgressBar : GComponent
	{
		public double max = 100, value;
	}

	// The scrolled position of a list; scrolling sets it at once and tells the listeners.
	public class ScrollPane
	{
		readonly GList owner;
		EventListener _onScroll, _onScrollEnd;

		internal ScrollPane(GList owner) { this.owner = owner; }

		public float posX { get; private set; }
		public EventListener onScroll { get { return _onScroll ?? (_onScroll = new EventListener(owner, "onScroll")); } }
		public EventListener onScrollEnd { get { return _onScrollEnd ?? (_onScrollEnd = new EventListener(owner, "onScrollEnd")); } }

		// An animated scroll ends a moment later (once, after the last of several); otherwise at once.
		public void SetPosX(float value, bool ani)
		{
			posX = value;
			onScroll.Call();
			if (!ani) onScrollEnd.Call();
			else (tween ?? (tween = new Transition(null, "scroll", 0.3f))).Play(() => onScrollEnd.Call());
		}

		Transition tween;
	}

	public class GList : GComponent
	{
		public string defaultItem;
		public ListItemRenderer itemRenderer;
		readonly Queue<GObject> pool = new Queue<GObject>();
		ScrollPane _scrollPane;
		EventListener _onClickItem;

		public ScrollPane scrollPane { get { return _scrollPane ?? (_scrollPane = new ScrollPane(this)); } }
		public EventListener onClickItem { get { return _onClickItem ?? (_onClickItem = new EventListener(this, "onClickItem")); } }
		public float viewWidth { get { return width; } }

		public override GObject AddChildAt(GObject child, int index)
		{
			base.AddChildAt(child, index);
			child.onClick.Add(OnClickItem);
			return child;
		}

		public override GObject RemoveChildAt(int index, bool dispose)
		{
			GObject child = base.RemoveChildAt(index, dispose);
			child.onClick.Remove(OnClickItem);
			return child;
		}

		void OnClickItem(EventContext context) { onClickItem.Call(context.sender); }

		public GObject GetFromPool(string url)
		{
			if (pool.Count > 0) return pool.Dequeue();
			return UIPackage.CreateObjectFromURL(string.IsNullOrEmpty(url) ? defaultItem : url);
		}

		public void ReturnToPool(GObject obj) { pool.Enqueue(obj); }
		public GObject AddItemFromPool() { return AddItemFromPool(null); }
		public GObject AddItemFromPool(string url) { return AddChild(GetFromPool(url)); }
		public void RemoveChildToPool(GObject child) { RemoveChild(child); ReturnToPool(child); }

		public void RemoveChildrenToPool()
		{
			while (numChildren > 0) RemoveChildToPool(GetChildAt(0));
		}

		// Items are made from the pool up to the count, then each one is handed to itemRenderer.
		public int numItems
		{
			get { return numChildren; }
			set
			{
				while (numChildren > value) RemoveChildToPool(GetChildAt(numChildren - 1));
				while (numChildren < value) AddItemFromPool();
				if (itemRenderer != null)
					for (int i = 0; i < value; i++) itemRenderer(i, GetChildAt(i));
			}
		}

		bool loop;

		// A looping list repeats its items without end, so a scroll position past either end shows them again.
		public void SetVirtualAndLoop() { loop = true; }

		float ItemSpan { get { return numChildren == 0 ? 0f : GetChildAt(0).width; } }

		public int GetFirstChildInView()
		{
			float span = ItemSpan;
			if (span <= 0f) return 0;
			int index = (int)Math.Round(scrollPane.posX / span);
			return loop ? (index % numChildren + numChildren) % numChildren : Math.Max(0, Math.Min(numChildren - 1, index));
		}

		public void ScrollToView(int index) { ScrollToView(index, false, false); }
		public void ScrollToView(int index, bool ani) { ScrollToView(index, ani, false); }
		public void ScrollToView(int index, bool ani, bool setFirst) { scrollPane.SetPosX(index * ItemSpan, ani); }
	}
}
