/// <summary>
/// Saved lock state of one home, which is all the terrain needs to know about it.
/// </summary>
public class HomeInfo
{
	public int id;
	public bool isLock = true;
}
