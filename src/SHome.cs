using System.Collections.Generic;

/// <summary>
/// Saved home record; entryLevels[typeId - 1] is the level of upgrade entry typeId.
/// </summary>
public class SHome : HomeInfo
{
	public List<int> entryLevels = new List<int>();
}
