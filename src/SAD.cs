/// <summary>
/// Saved ad cooldown: cdIndex counts today's views, cdTime is the local-time ms when it is ready.
/// </summary>
public class SAD
{
	public int id;
	public int cdIndex;
	public long cdTime;
}
