/*
 * Turns objects into protobuf-net byte arrays and back through a MemoryStream, and reads a named
 * public property by reflection.
 */
using System.IO;
using System.Reflection;
using ProtoBuf;

public class SerializerUtil
{
	public static byte[] SerializeClass<T> (T message)
	{
		using (MemoryStream ms = new MemoryStream ()) {
			Serializer.Serialize<T> (ms, message);
			return ms.ToArray ();
		}
	}

	public static T DeserializeClass<T> (byte[] datas)
	{
		using (MemoryStream ms = new MemoryStream(datas)) {
			T resultMsg = Serializer.Deserialize<T>(ms);
			
			return resultMsg;
		}	
	}

	public static object GetObjectProperty<T>(T obj, string propName)
	{
		// typeof(T) is the compile-time type, so a property found only on a subclass is missed,
		// and an unknown name returns null.
		System.Type t = typeof(T);
		PropertyInfo pi = t.GetProperty(propName);
		if(pi == null)
		{
			return null;
		}
		return pi.GetValue (obj, null);
	}
}
