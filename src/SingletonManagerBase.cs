/*
 * Self-typed singleton MonoBehaviour. GetInstance returns the cached component, else finds one in
 * the scene, else creates a GameObject named after the type. Awake caches it under
 * StaticManagerRoot, and OnDestroy clears the cache.
 */
using UnityEngine;

public class SingletonManagerBase<T> : MonoBehaviour where T : SingletonManagerBase<T>{
	private static T instance;

	protected virtual void Awake()
	{
		instance = (T)this;
		StaticManagerRoot.Instance.AddChild(transform);
	}
	
	protected virtual void Update()
	{
	}
	
	protected void OnDestroy(){
		instance = null;
	}
	
	public static T Instance{
		get{ return GetInstance(); }
	}

	public static T GetInstance(){
		if(null == instance){
			instance = FindObjectOfType(typeof(T)) as T;
			if(null == instance){
				GameObject fsmRoot = new GameObject(typeof(T).ToString());
				instance = fsmRoot.AddComponent<T>();
			}
		}
		return instance;
	}
}
