/*
 * Routes named notifications to handler delegates registered by observers, usually through one
 * lazily created shared instance. Two maps are kept in step: per observer, a name-to-handler map
 * used for removal, and per name, a handler list in registration order used for posting. Observers
 * register with AddObserver, posters call PostNotification, and entries stay until RemoveObserver
 * drops them.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotificationCenter{
	public delegate void NotificationHandler(Notification notify);
	
	//观察者唯一人标识，名称唯一标识
	private Dictionary<object, Dictionary<string, NotificationHandler>> notifications = new Dictionary<object, Dictionary<string, NotificationHandler>>();
	
	//观察者的通知名称
	private Dictionary<string, List<NotificationHandler>> notificationHandlers = new Dictionary<string, List<NotificationHandler>>();

	/// <summary>
	/// Created on the first DefaultCenter call; the public constructor still allows separate
	/// centers with their own maps.
	/// </summary>
	private static NotificationCenter _instance;
	
	public NotificationCenter() { }
	
	public static NotificationCenter DefaultCenter()
	{
		if (_instance == null) _instance = new NotificationCenter();
		return _instance;
	}
	
	//track observer
	public void AddObserver(object observer, NotificationHandler handler, string name){
		// 获取某个观察者的所有消息
		Dictionary<string, NotificationHandler> handlers = null;
		// Observer keys are matched with the dictionary's default comparer, so the observer's own
		// Equals and GetHashCode decide identity.
		if(!this.notifications.TryGetValue(observer, out handlers)){
			handlers = new Dictionary<string, NotificationHandler>();
			this.notifications[observer] = handlers;
		}
		// 保存传递的消息
		NotificationHandler tmpHandler = null;
		// A second registration for the same observer and name is ignored and the first handler
		// kept, so each observer adds at most one handler per name to the posting list.
		if(!handlers.TryGetValue(name, out tmpHandler)){
			handlers[name] = handler;
			// 同时保存消息订阅类
			addNotificationHandler(name, handler); 
		}
	}
	
	//add handler
	private void addNotificationHandler(string name, NotificationHandler handler){
		List<NotificationHandler> notifies = null;
		if(!this.notificationHandlers.TryGetValue(name, out notifies)){
			notifies = new List<NotificationHandler>();
			this.notificationHandlers[name] = notifies;
		}
		// List order is call order at post time; equal delegates from different observers are both
		// kept.
		notifies.Add(handler);
	}
	
	//tear down
	public void RemoveObserver(object observer){
		Dictionary<string, NotificationHandler> handlers = null;
		if(!this.notifications.TryGetValue(observer, out handlers))return;
		foreach(KeyValuePair<string, NotificationHandler> kv in handlers){
			string name = kv.Key;
			NotificationHandler nh = kv.Value;
			// List.Remove drops only the first entry equal to this delegate.
			removeNotificationHandler(name, nh);
		}
		this.notifications.Remove(observer);
	}
	
	public void RemoveObserver(object observer, string name){
		Dictionary<string, NotificationHandler> handlers = null;
		if(!this.notifications.TryGetValue(observer, out handlers)) return;
		//remove notifications in this.notifications
		NotificationHandler handler = null;
		if(handlers.TryGetValue(name, out handler)){ 
			this.removeNotificationHandler(name, handler);
		}
		handlers.Remove(name);
		// An observer with no names left is dropped entirely.
		if(handlers.Count <= 0){
			this.notifications.Remove(observer);
		}
	}
	
	private void removeNotificationHandler(string name, NotificationHandler handler){
		//remove notificationHandlers
		List<NotificationHandler> lst = null;
		if(!this.notificationHandlers.TryGetValue(name, out lst)) return;
		lst.Remove(handler);
		// Dropping empty lists lets a later post return at the lookup.
		if(lst.Count <= 0){
			this.notificationHandlers.Remove(name);
		}
	}
	
	//send message
	public void PostNotification(string name)
	{
		PostNotification(name, null, null);
	}
	
	public void PostNotification(string name, object obj)
	{
		PostNotification(name, obj, null);
	}
	
	public void PostNotification(string name, object obj, params object[] userInfo)
	{
		List<NotificationHandler> handlers;
		if (!this.notificationHandlers.TryGetValue(name, out handlers)) return;
		
		// One Notification is built per post and handed to every handler.
		Notification notify = new Notification(name, obj, userInfo);
		for(int i = 0; i < handlers.Count; i++){
			NotificationHandler handler = handlers[i];
			if (handler == null) continue;
			handler(notify);
		}
	}
}
