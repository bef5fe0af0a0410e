/*
 * A serialized counter that increments before returning, so a fresh counter returns 1 first.
 */
using UnityEngine;

namespace UIWorld
{
	[System.Serializable]
	public class UWIndexCounter
	{
		[SerializeField]int index;

		public int GetNext()
		{
			index++;
			return index;
		}
	}
}
