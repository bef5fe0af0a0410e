/*
 * Base for bound scripts: Awake caches the transform, lets subclasses bind references, then runs
 * AwakeBase for their own setup.
 */
using UnityEngine;

public class DynamicScriptBase : MonoBehaviour {
	protected Transform _thisTransform;

	protected virtual void Awake () {
		_thisTransform = transform;
		Init();
		AwakeBase();
	}

	protected virtual void AwakeBase(){
	}

	protected void Init(){
		DllManager dllManager = SingletonManagerBase<DllManager>.GetInstance();
		BindingCompent(dllManager);
	}

	protected virtual void BindingCompent(DllManager dllManager){
	}
}
