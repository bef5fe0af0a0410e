/*
 * Script container that also carries a free-form extend string.
 */
using UnityEngine;

public class DynamicExtendScriptContainer : DynamicScriptContainer {
	public string _extend;

	public string Extend{
		get{ return _extend;}
	}
}
