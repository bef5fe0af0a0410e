/// <summary>
/// Saved hero record: whether it is still locked and the upgrade level of each of its props.
/// </summary>
public class SPlayer
{
	public int id;
	public bool isLock = true;
	public int doubleGoldLv;
	public int helmetLv;
	public int magnetLv;
	public int planeLv;
}
