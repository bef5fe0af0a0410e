/*
 * A connection pin on one side of a panel, with a target panel and target side. Its rectangle is
 * recomputed from the owner panel's bounds each time its center is requested, so hit tests and
 * tangent lengths follow the panel as it moves. GetTangentStrength caps the configured strength at
 * half the distance from this pin to the target pin or to a given point.
 */
using System;
using UnityEngine;

namespace UIWorld
{
		[Serializable]
		public class UWLinkPin : ScriptableObject
		{
			[SerializeField] UWPanel node;
			[SerializeField] UWLinkPinDir dir;
			[SerializeField] protected UWPanel targetNode;
			[SerializeField] protected UWLinkPinDir targetDir;
			[SerializeField] protected Rect bounds = new Rect(0, 0, 15, 15);
				[SerializeField] Vector2 tangent = new Vector2();
				 [SerializeField] float tangentStrength = 50;
			public UWPanel Node {
				get { return node; }
				set { node = value; }
			}

			public UWLinkPinDir Dir {
				get { return dir; }
				set { dir = value; }
			}

				
				public Vector2 Tangent {
					get {
						return tangent;
					}
					set {
						tangent = value;
					}
				}


				public float TangentStrength {
					get {
						return tangentStrength;
					}
					set {
						tangentStrength = value;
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

				public UWPanel TargetNode {
					get {
						return targetNode;
					}
					set {
						targetNode = value;
					}
				}

				public UWLinkPinDir TargetDir {
					get {
						return targetDir;
					}
					set {
						targetDir = value;
					}
				}

		public Vector2 GetPositionCenter()
		{
			switch (dir) {
			case UWLinkPinDir.Left:
				// For Left and Right, the pin sits just outside that edge, with its top edge at
				// the panel's vertical midpoint.
				bounds.x = Node.Bounds.x - bounds.width;
				bounds.y = (Node.Bounds.y) + (Node.Bounds.height / 2);

				break;
			case UWLinkPinDir.Right:
				bounds.x = Node.Bounds.xMax;
				bounds.y = (Node.Bounds.y) + (Node.Bounds.height / 2);
				break;

			case UWLinkPinDir.Top:
				bounds.x = (Node.Bounds.x) + (Node.Bounds.width / 2);
				bounds.y = Node.Bounds.y - bounds.height;
				break;
			case UWLinkPinDir.Bottom:
				bounds.x = (Node.Bounds.x) + (Node.Bounds.width / 2);
				bounds.y = Node.Bounds.yMax;
				break;
			}
			return bounds.center;
		}
					public bool MouseTarget(Vector2 mousePosition){
				// The bounds are refreshed first; otherwise the hit test would use the position
				// left by the previous call.
				GetPositionCenter ();
						return bounds.Contains (mousePosition);
					}

					public float GetTangentStrength(){
						// The target pin is found by using targetDir as an index into
						// targetNode.LinkPin, so that array must be ordered so that each side's
						// enum value indexes that side's pin. Example: pins 300 apart with
						// strength 50 give 50, and pins 60 apart give 30.
						float len = (GetPositionCenter () - targetNode.LinkPin [(int)targetDir].GetPositionCenter ()).magnitude;

							float i =	Mathf.Min (tangentStrength , len / 2);

						return i;
			}

					public float GetTangentStrength(Vector2 postion){
						float len = (GetPositionCenter () - postion).magnitude;

						float i =	Mathf.Min (tangentStrength , len / 2);

						return i;
					}
	}
}
