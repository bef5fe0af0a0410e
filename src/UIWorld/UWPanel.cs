/*
 * The base node of the graph: a serialized rectangle with a caption, selection state, z-index, id,
 * owning graph and link pins. Initialize stores the id and graph, and subclasses then call
 * UpdateName to build the object name from that id. Dragging moves the rectangle, while the resize
 * handle, a square at the bottom-right corner, grows or shrinks the rectangle down to a minimum
 * size.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UIWorld
{
	[Serializable]
	public class UWPanel :ScriptableObject
	{
		[SerializeField]protected UWPanelType pType;
		public UWPanelType PType {
			get {
				return pType;
			}
			set {
				pType = value;
			}
		}



		[SerializeField] protected Rect bounds = new Rect(10, 10, 120, 120);
		/// <summary>
		/// miniSize is not serialized, so after deserialization it returns to this default until
		/// Initialize sets it again.
		/// </summary>
		protected Vector2 miniSize = new Vector2 (300,200);
		public Vector2 ChangeSizePint = new Vector2 (30, 30);

		public Rect Bounds {
			get {
				return bounds;
			}
			set {
				bounds = value;
			}
		}

		public Vector2 Size {
			get {
				return bounds.size;
			}
			set {
				bounds.size = value;
			}
		}

		public Vector2 Position {
			get { return bounds.position; }
			set { bounds.position = value; }
		}

		[SerializeField] protected bool selected;

		public bool Selected {
			get {
				return selected;
			}
			set {
				selected = value;
			}
		}

		[SerializeField] protected string caption;

		public string Caption {
			get {
				return caption;
			}
			set {
				caption = value;
			}
		}
		[SerializeField]protected int zIndex = 0;

		public int ZIndex {
			get {
				return zIndex;
			}
			set {
				zIndex = value;
			}
		}
		[SerializeField]protected string id;

		[SerializeField]protected UWGraph graph;

		[SerializeField]protected UWLinkPin[] _LinkPin;

		public UWLinkPin[] LinkPin {
			get {
				return _LinkPin;
			}
			set {
				_LinkPin = value;
			}
		}

				[SerializeField]protected bool isDefault=false;

				public bool IsDefault {
					get {
						return isDefault;
					}
					set {
						isDefault = value;
					}
				}

		public virtual void Initialize(string id,UWGraph graph){
			this.id = id;
			this.graph = graph;
		}

		public virtual void CreateLinkPin(UWLinkPin[] linkPin){
			this._LinkPin = linkPin;
		}

		protected void UpdateName(string prefix){
			this.name = prefix + id;
		}



		public virtual void DragNode(Vector2 delta){
			Position += delta;

		}

		public void DragChangeSize(Vector2 delta){
			Size += delta;
			// Each axis is clamped separately: with miniSize 120x70, a size of 100x90 becomes
			// 120x90.
			if (Size.x < miniSize.x)  Size = new Vector2(miniSize.x,Size.y);
			if (Size.y < miniSize.y)  Size = new Vector2( Size.x,miniSize.y);
		}

		public Rect GetChangeSizePoint()
		{			
			// A ChangeSizePint-sized rectangle whose bottom-right corner matches the panel's
			// bottom-right corner.
			return new Rect (bounds.xMax - ChangeSizePint.x, bounds.yMax - ChangeSizePint.y,ChangeSizePint.x,ChangeSizePint.y);
		}
	}
}
