/*
 * A panel that acts as a button with a 120x70 size and minimum size, whose drag movement is
 * clamped to stay inside its Parent panel's bounds. Parent must be assigned before DragNode runs,
 * because DragNode reads Parent.Bounds and Initialize does not set it.
 */
using System;
using UnityEngine;

namespace UIWorld
{
	[Serializable]
	public class UWButton : UWPanel
	{
		[SerializeField] UWPanel parent;
		 
		public UWPanel Parent {
			get {
				return parent;
			}
			set {
				parent = value;
			}
		}

		public override void Initialize (string id, UWGraph graph)
		{
			base.Initialize (id, graph);
			UpdateName ("MarkerUWButton_");
			miniSize = new Vector2 (120,70);
			Size = new Vector2 (120,70);
			if(caption == null)
				caption = "UWButton";
			pType = UWPanelType.Button;

		}

		public override void DragNode (Vector2 delta)
		{
			base.DragNode (delta);
			// Clamping runs after the base move: with the parent spanning x 0 to 200, a 120-wide
			// button dragged to x 150 has xMax 270, so x is reset to 80.
			if (bounds.x < Parent.Bounds.x)  bounds.x = Parent.Bounds.x;
			if (bounds.xMax >  Parent.Bounds.xMax)  bounds.x = Parent.Bounds.xMax - bounds.width;

			if (bounds.y < Parent.Bounds.y)  bounds.y = Parent.Bounds.y;
			if (bounds.yMax > (Parent.Bounds.yMax))  bounds.y = Parent.Bounds.yMax - bounds.height;
		}
	}
}
