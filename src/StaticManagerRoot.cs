/*
 * Shared parent for manager objects. Instance finds one in the scene or creates a GameObject
 * carrying this component plus a DontDestroyOnLoad component. AddChild reparents the given
 * transform under it.
 */
using UnityEngine;

public class StaticManagerRoot : MonoBehaviour {
	private static StaticManagerRoot _instance = null;
	
	public static StaticManagerRoot Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(StaticManagerRoot)) as StaticManagerRoot;
				if(null == _instance){
					GameObject go = new GameObject("StaticManagerRoot");
					_instance = go.GetOrAddComponent<StaticManagerRoot>();
					go.GetOrAddComponent<DontDestroyOnLoad>();
				}
			}
			
			return _instance;
		}
	}
		
	void Start() {
		_instance = this;
	}
	
	public void AddChild(Transform child){
		child.parent = this.transform;
	}
}
