/*
 * Detects whether the UTC calendar day has changed since the last recorded time, which is stored
 * as Unix milliseconds in PlayerPrefs. Awake loads the stored value. CheckNextDate compares dates
 * and saves the current time whenever it reports a new day.
 */
using System;
using UnityEngine;


public class BXDateManager : MonoBehaviour
{
	private static BXDateManager _instance;

	private const string DATE_LAST_TIME_KEY = "bx_date_last_time_key";
	private long _lastTime;

	public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1);

	public static BXDateManager Instance { get { return _instance; } }

	void Awake(){
		_instance = this;

		Load ();
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Load() {
		// A missing key defaults to "0", and unparsable text also becomes 0; CheckNextDate treats
		// 0 as a first run and reports a new day.
		string data = PlayerPrefs.GetString(DATE_LAST_TIME_KEY, "0");
		try {
			_lastTime = Int64.Parse(data);
		} catch (Exception e) {
			_lastTime = 0;
			Debug.LogError ("parse Long Error:" + e.ToString ());
		}
	}

	public void Save() {
		TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		_lastTime = CurrentUnixMs ();
		PlayerPrefs.SetString(DATE_LAST_TIME_KEY, _lastTime +string.Empty);
	}

	#region CurrentTime

	public static long DateTimeToUnixMs(DateTime dateTime)
	{
		if (dateTime.CompareTo(UnixEpoch) < 0)
		{
			throw new ArgumentException("DateTime value may not be before the epoch", "dateTime");
		}
		// Example: one second after the epoch is 10,000,000 ticks, and dividing by 10,000 ticks
		// per millisecond gives 1000.
		return (dateTime.Ticks - UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond;
	}

	public static DateTime UnixMsToDateTime(long unixMs)
	{
		// Inverse of DateTimeToUnixMs. The DateTime kind is unspecified, but the value holds UTC
		// time because it was taken from UtcNow.
		return new DateTime(unixMs*TimeSpan.TicksPerMillisecond + UnixEpoch.Ticks);
	}

	public static long CurrentUnixMs()
	{
		return DateTimeToUnixMs(DateTime.UtcNow);
	}

	#endregion

	/// <summary>
	/// 检查是否是下个日
	/// </summary>
	/// <returns><c>true</c>, if next date was checked, <c>false</c> otherwise.</returns>
	public bool CheckNextDate() {
		if (_lastTime == 0) {
			Save ();
			return true;
		}
		
		DateTime last = UnixMsToDateTime (_lastTime);
		// The same UTC date means no new day, and the stored time is left unchanged.
		if (DateTime.UtcNow.Date == last.Date) {
			return false;
		}
		Save ();
		return true;
	}
}
