/// <summary>
/// Saved box timers. normalboxstatus 1: the next egg can be started; 2: started, it opens at
/// normalboxStamp. freeboxstatus 2: the free machine is ready; 1: it waits for freeboxStamp.
/// Stamps are Unix ms (BXDateUtil.CurrentUnixMs).
/// </summary>
public class SBox
{
	public int normalboxstatus = 1;
	public long normalboxStamp;
	public int freeboxstatus = 2;
	public long freeboxStamp;
}
