using UnityEngine;

/// <summary>
/// An entity that messages can reach: it gets a unique ID and is registered in EntityManager while it exists.
/// </summary>
public class BaseGameEntity : MonoBehaviour {
	private static long msNextValidID = 0;

	private long mID;
	public long ID{
		get{return mID;}
	}

	protected virtual void Awake(){
		mID = ++msNextValidID;
		EntityManager.Instance.RegisterEntity(this);
	}

	protected virtual void OnDestroy(){
		EntityManager.Instance.RemoveEntity(this);
	}

	/// <summary>
	/// Called by MessageDispatcher; returns true when the message was handled.
	/// </summary>
	public virtual bool HandleMessage(Telegram msg){
		return false;
	}
}
