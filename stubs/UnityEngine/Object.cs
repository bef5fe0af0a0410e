// Stand-in for UnityEngine.Object: names, instance ids, Instantiate, Destroy and Unity's "destroyed equals null".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int id = ++nextId;
		string objName;
		internal bool destroyed, dying;

		public string name
		{
			// A destroyed object's name can still be read and set here; Unity throws when the name
			// of a destroyed object is used.
			get { var c = this as Component; return c != null ? c.gameObject.name : objName; }
			set { var c = this as Component; if (c != null) c.gameObject.name = value; else objName = value; }
		}

		public int GetInstanceID() { return id; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Copy(original, parent, instantiateInWorldSpace, null, null); }
		static Object Copy(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var c = original as Component;
			var go = original as GameObject ?? c?.gameObject;
			if (go == null)
			{
				// Objects outside a GameObject tree are copied shallowly here, so their lists,
				// arrays and nested serializable objects stay shared with the original, and the
				// name gets no "(Clone)"; Unity copies serialized fields into new instances and
				// appends "(Clone)" to the name.
				var copy = (Object)original.MemberwiseClone();
				copy.id = ++nextId;
				return copy;
			}
			return Prefab.Clone(original, go, parent, worldStays, position, rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, position, rotation, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Copy(original, parent, true, position, rotation);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (Alive(obj)) EngineLoop.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { if (Alive(obj)) obj.Kill(); }
		internal void Kill() { if (destroyed || dying) return; dying = true; DestroyNow(); }

		internal virtual void DestroyNow() { destroyed = true; }

		// Every object lives across scene loads here, since scenes are not loaded.
		public static void DontDestroyOnLoad(Object target) { }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindObjectsOfType(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
