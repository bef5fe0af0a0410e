// Stand-in for UnityEngine.AndroidJavaClass: a Java class of the absent Android runtime.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
