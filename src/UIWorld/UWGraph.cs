/*
 * A serializable asset that holds the list of panels and a z-index counter whose GetNext returns
 * increasing values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIWorld
{

	[Serializable]
	public class UWGraph : ScriptableObject
	{
		[SerializeField] UWIndexCounter topZIndex;
		[SerializeField] protected List<UWPanel> panel = new List<UWPanel>();

		public UWIndexCounter TopZIndex {
			get {
				return topZIndex;
			}
		}

		public List<UWPanel> Panel {
			get {
				return panel;
			}
			set {
				panel = value;
			}
		}
	}
}
