using System;
using System.Collections.Generic;

namespace UIWorld
{
	/// <summary>
	/// Focus data of a window, built from its UWGraph: each panel that is not a button is a
	/// container holding the buttons whose parent it is. One button of each container is focused,
	/// and one container is current; the link pins of the panels give where a direction moves.
	/// </summary>
	public class UWForFUIContorlData
	{
		public Action<string, string, bool> changeFocusDel;
		public Action<string, string> eventBtn;
		public Func<string, string, bool> btnVisible;
		public Action<string, string> moveFocusFinishDel;
		public string curContainerName;
		private List<UWForFUIContainer> _containers = new List<UWForFUIContainer>();

		public static UWForFUIContorlData CreateControlData(UWGraph graph)
		{
			UWForFUIContorlData data = new UWForFUIContorlData();
			foreach (UWPanel panel in graph.Panel)
			{
				if (!(panel is UWButton))
				{
					data._containers.Add(new UWForFUIContainer { name = panel.Caption, panel = panel });
				}
			}
			foreach (UWPanel panel in graph.Panel)
			{
				UWButton button = panel as UWButton;
				UWForFUIContainer container = button == null ? null : data._containers.Find(c => c.panel == button.Parent);
				if (container == null)
				{
					continue;
				}
				UWForFUIButton btn = new UWForFUIButton { name = button.Caption, eventName = button.Caption, panel = button };
				container.buttons.Add(btn);
				if (container.curBtn == null || button.IsDefault)
				{
					container.curBtn = btn;
				}
			}
			return data;
		}

		public UWForFUIContainer GetContainerByName(string name)
		{
			return _containers.Find(c => c.name == name);
		}

		public string GetCutBtnName(string containerName)
		{
			return GetContainerByName(containerName).curBtn.name;
		}

		/// <summary>
		/// Focuses the focused button of the current container, else of the default one, or of the
		/// first one; where btnVisible refuses it, the container's next button in the graph's order
		/// that it accepts, if one is.
		/// </summary>
		public void SetDefaultFocus()
		{
			UWForFUIContainer container = GetContainerByName(curContainerName)
				?? _containers.Find(c => c.panel.IsDefault && c.curBtn != null)
				?? _containers.Find(c => c.curBtn != null);
			if (container != null)
			{
				UWForFUIButton btn = container.curBtn;
				int at = container.buttons.IndexOf(btn);
				for (int i = 0; i < container.buttons.Count; i++)
				{
					UWForFUIButton next = container.buttons[(at + i) % container.buttons.Count];
					if (btnVisible == null || btnVisible(container.name, next.name))
					{
						btn = next;
						break;
					}
				}
				SetFocus(container, btn);
			}
		}

		/// <summary>
		/// Follows the focused button's pin in dir, or its container's pin; the target is a button,
		/// or a container whose focused button is taken. A target that btnVisible refuses is passed
		/// over: the move goes on from it in dir, each button at most once.
		/// </summary>
		public void MoveFocusDir(UWLinkPinDir dir)
		{
			UWForFUIContainer container = GetContainerByName(curContainerName);
			if (container == null)
			{
				return;
			}
			UWForFUIButton from = container.curBtn;
			HashSet<UWPanel> passed = new HashSet<UWPanel>();
			while (from != null && passed.Add(from.panel))
			{
				UWPanel target = LinkTarget(from.panel, dir) ?? LinkTarget(container.panel, dir);
				from = null;
				foreach (UWForFUIContainer c in _containers)
				{
					UWForFUIButton btn = c.panel == target ? c.curBtn : c.buttons.Find(b => b.panel == target);
					if (btn == null)
					{
						continue;
					}
					if (btnVisible != null && !btnVisible(c.name, btn.name))
					{
						container = c;
						from = btn;
						break;
					}
					SetFocus(c, btn);
					if (moveFocusFinishDel != null)
					{
						moveFocusFinishDel(c.name, btn.name);
					}
					return;
				}
			}
		}

		private static UWPanel LinkTarget(UWPanel panel, UWLinkPinDir dir)
		{
			UWLinkPin[] pins = panel.LinkPin;
			if (pins == null || (int)dir >= pins.Length || pins[(int)dir] == null)
			{
				return null;
			}
			return pins[(int)dir].TargetNode;
		}

		private void SetFocus(UWForFUIContainer container, UWForFUIButton btn)
		{
			UWForFUIContainer cur = GetContainerByName(curContainerName);
			if (cur != null && changeFocusDel != null)
			{
				changeFocusDel(cur.name, cur.curBtn.name, false);
			}
			container.curBtn = btn;
			curContainerName = container.name;
			if (changeFocusDel != null)
			{
				changeFocusDel(container.name, btn.name, true);
			}
		}
	}

	public class UWForFUIContainer
	{
		public string name;
		public UWPanel panel;
		public UWForFUIButton curBtn;
		public List<UWForFUIButton> buttons = new List<UWForFUIButton>();

		public UWForFUIButton GetBtnByName(string btnName)
		{
			return buttons.Find(b => b.name == btnName);
		}
	}

	public class UWForFUIButton
	{
		public string name;
		public string eventName;
		public UWPanel panel;
	}
}
