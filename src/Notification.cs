/*
 * A named message that carries a sender object and an optional key-value table. The table is
 * filled from dictionaries passed as extra constructor arguments, and it is enumerated as
 * key-value pairs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Notification : IEnumerable<KeyValuePair<string, object>>{
	private string _name;
	private object _object;
	private Dictionary<string, object> _userInfo;
	
	/// <summary>
	/// Only arguments whose exact runtime type is Dictionary&lt;string, object&gt; are merged;
	/// subclasses or other types are logged and skipped. A null params array leaves the table
	/// unset.
	/// </summary>
	public Notification(string name, object obj, params object[] userInfo){
		this._name = name;
		this._object = obj;
		
		if (userInfo == null) return;
		for (int i = 0; i < userInfo.Length; i++) {
			object info = userInfo[i];
			if(info.GetType() != typeof(Dictionary<string, object>)){
				Debug.Log("user info params must dictionary!");
				continue;
			}
			foreach (KeyValuePair<string, object> kv in (info as Dictionary<string, object>)) {
				this[kv.Key] = kv.Value;
			}
		}
	}
	
	public string name {
		get { return _name; }
	}
	
	public object Object{
		get { return _object; }
	}
	
	public object this[string key] {
		get {
			if (_userInfo == null)return null;
			object temp = null;
			if(!_userInfo.TryGetValue(key, out temp))return null;
			return temp;
		}
		// The first value stored for a key wins; a later assignment to the same key is silently
		// ignored, so merging {a:1} then {a:2} keeps 1.
		set {
			if (_userInfo == null) _userInfo = new Dictionary<string, object>();
			object temp = null;
			if(_userInfo.TryGetValue(key, out temp)) return;
			_userInfo.Add(key, value);
		}
	}
	
	/// <summary>
	/// Yields nothing when no entry was ever stored, since the table is created only on the first
	/// assignment.
	/// </summary>
	IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator ()
	{
		if (_userInfo == null)yield break;
		foreach (KeyValuePair<string, object> kv in _userInfo) {
			yield return kv;
		}
	}

	IEnumerator IEnumerable.GetEnumerator ()
	{
		return ((IEnumerable<KeyValuePair<string, object>>)this).GetEnumerator();
	}
}
