/*
 * Holds the channel configuration as a single static ChannelConfig that can be replaced through
 * Config, plus channel name constants.
 */
using System.Collections.Generic;


public class ChannelConfig
{
	public string gameId = string.Empty;
	public string channel = string.Empty;

	public int payGameId;
	public bool derive;
	public bool sdkLogin;
	public string unKey = string.Empty;
	public Dictionary<string,string> param;
}

public class BXChannelManager
{
	public BXChannelManager ()
	{

	}

	public static ChannelConfig Config
	{
		get{
			return _config;
		}
		set{ 
			_config = value;
		}
	}

	/// <summary>
	/// Starts as a default instance, so Config is non-null unless something assigns null.
	/// </summary>
	static ChannelConfig _config = new ChannelConfig();
}

public class BXChannelName
{
	public const string Shiboyun = "Shiboyun";
	public const string Quatator  = "Quatator";

}
