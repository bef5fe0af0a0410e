/// <summary>
/// A running buffer: its type, how long it lasts and how long it has run, in seconds.
/// </summary>
public class BufferState
{
	public BufferType type;
	public float durationTime;
	public float timeCount;
}
