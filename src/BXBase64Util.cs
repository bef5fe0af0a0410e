/*
 * Turns text into Base64 of its UTF-8 bytes and back; malformed Base64 makes decoding throw.
 */
using System;
using System.Text;

public class BXBase64Util
{
	public static string Base64Encode(string source)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(source));
	}

	public static string Base64Decode(string source)
	{
		return Encoding.UTF8.GetString(Convert.FromBase64String(source));
	}
}
