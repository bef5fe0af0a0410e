using System.Collections.Generic;

/// <summary>
/// Saved account record: chosen hero and home, score multiplier and best score, and the queue of
/// boxes and eggs waiting to be opened (currency ids, oldest first).
/// </summary>
public class SUser
{
	public int selectHeroId;
	public int selectHomeId;
	public int scoreMultiple = 1;
	public long highScores;
	public int giftCount;
	public List<int> addEggSort = new List<int>();
}
