using System;

/// <summary>
/// Millisecond clocks for saved times. CurrentUnixMs is UTC, for stamps compared with each other;
/// CurrentMs and DateTimeToMs count the local wall clock, so a local midnight from DateTimeToMs
/// is reached exactly when CurrentMs passes it.
/// </summary>
public class BXDateUtil
{
	public static long CurrentUnixMs()
	{
		return BXDateManager.CurrentUnixMs();
	}

	public static long CurrentMs()
	{
		return DateTimeToMs(DateTime.Now);
	}

	public static long DateTimeToMs(DateTime dateTime)
	{
		return BXDateManager.DateTimeToUnixMs(dateTime);
	}
}
