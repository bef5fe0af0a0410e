/*
 * On Awake, asks DllManager to add the component named in _scriptName to this object, then
 * disables itself. The added script reads its references from _compentObjs by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class DynamicScriptContainer : MonoBehaviour {

	public string _scriptName;

	public List<GameObject> _compentObjs = new List<GameObject>();
	
	void Awake(){
		SingletonManagerBase<DllManager>.GetInstance().DynamicBindScript(gameObject);
		enabled = false;
	}

	/// <summary>
	/// An empty list or an index at or past Count gives null, and so does a missing or destroyed
	/// entry, through Unity's null comparison.
	/// </summary>
	public void BindingCompent<T>(int compentIdx, out T t) where T : Component{
		if(_compentObjs.Count <= 0 || compentIdx >= _compentObjs.Count){
			t = null;
			return;
		}
		GameObject compentObj = _compentObjs[compentIdx];
		if(null == compentObj){
			t = null;
			return;
		}
		t = compentObj.GetComponent<T>();
	}

	public void BindingObject(int compentIdx, out GameObject t){
		if(_compentObjs.Count <= 0 || compentIdx >= _compentObjs.Count){
			t = null;
			return;
		}
		GameObject compentObj = _compentObjs[compentIdx];
		if(null == compentObj){
			t = null;
			return;
		}
		t = compentObj;
	}
}
