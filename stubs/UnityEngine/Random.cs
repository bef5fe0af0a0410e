// Stand-in for UnityEngine.Random: a seedable source of random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random();

		public static void InitState(int seed) { source = new System.Random(seed); }

		public static float value { get { return (float)(source.Next(0, 0x1000001) / (double)0x1000000); } }

		// The float range includes max; the int range excludes it and gives min when max <= min.
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}
}
