/*
 * Adds a script, chosen by name, to a GameObject and hands out the objects listed on that
 * GameObject's DynamicScriptContainer. A container names a type in _scriptName, and
 * DynamicBindScript resolves that name and adds the type as a component. The added script then
 * fetches its references by index through BindingCompent and BindingObject, which check for a
 * container and pass the call on to it. IsLoadComplete always reports true, and LoadDLLResource
 * does nothing.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using System;

public class DllManager : SingletonManagerBase<DllManager>{

	public const string GAME_DLL_NAME = "XTXXLPlusLibrary";
	private const bool IS_DEVELOP_MODEL = true;

	private Assembly _assembly;

	public void LoadDLLResource(){
	}
	
	public bool IsLoadComplete(){
		return true;
	}

	/// <summary>
	/// Returns null and adds nothing when the object has no DynamicScriptContainer.
	/// </summary>
	public Component DynamicBindScript(GameObject obj){
		DynamicScriptContainer scriptContain = obj.GetComponent<DynamicScriptContainer>();
		if(scriptContain == null)return null;
		string script_name = scriptContain._scriptName;
		return BindingScript(script_name,obj);
	}
	/// <summary>
	/// Type.GetType resolves a bare type name only within the calling assembly or the core library,
	/// so other types need an assembly-qualified name in _scriptName.
	/// </summary>
	private Component BindingScript(string name, GameObject obj){
		return obj.AddComponent(Type.GetType(name));
	}

	/// <summary>
	/// Searches only _assembly; returns null when no assembly is set, or logs a warning and returns
	/// null when the name is not found.
	/// </summary>
	private System.Type GetScript(string name){
		if(_assembly == null)return null;
		System.Type dynamicObj = _assembly.GetType(name);
		if(null == dynamicObj) {
			Debug.LogWarning("Don't find script name:"+name);
			return null;
		}
		return dynamicObj;
	}

	/// <summary>
	/// Without a container, t is set to null and an error is logged; otherwise the container
	/// applies its own index checks.
	/// </summary>
	public void BindingCompent<T>(Transform trans, int compentIdx, out T t)where T:Component{
		DynamicScriptContainer scriptContain = trans.GetComponent<DynamicScriptContainer>();
		if(null == scriptContain){
			t = null;
			Debug.LogError("Can't find DynamicScriptContainer script!");
			return;
		}
		scriptContain.BindingCompent<T>(compentIdx, out t);
	}
	
	/// <summary>
	/// Reports zero, not an error, for objects without a container, so callers can loop over
	/// 0..count safely.
	/// </summary>
	public int GetCompentCount(Transform trans){
		DynamicScriptContainer scriptContain = trans.GetComponent<DynamicScriptContainer>();
		if(null == scriptContain){
			return 0;
		}
		return scriptContain._compentObjs.Count;
	}
	
	/// <summary>
	/// Needs the DynamicExtendScriptContainer subclass; a plain container counts as missing and
	/// gives null.
	/// </summary>
	public string GetExtend(Transform trans){
		DynamicExtendScriptContainer scriptContain = trans.GetComponent<DynamicExtendScriptContainer>();
		if(null == scriptContain){
			Debug.LogError("Can't find DynamicScriptContainer script!");
			return null;
		}
		return scriptContain.Extend;
	}
	
	public void BindingObject(Transform trans, int compentIdx, out GameObject t){
		DynamicScriptContainer scriptContain = trans.GetComponent<DynamicScriptContainer>();
		if(null == scriptContain){
			t = null;
			Debug.LogError("BindingObject Can't find DynamicScriptContainer script!");
			return;
		}
		scriptContain.BindingObject(compentIdx, out t);
	}
}
