using UnityEngine;

/// <summary>
/// A BaseGameEntity bound like DynamicScriptBase: its components come from the DynamicScriptContainer on the same object.
/// </summary>
public class DynamicBaseGameEntity : BaseGameEntity {
	protected Transform _thisTransform;

	protected override void Awake () {
		base.Awake();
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
