/// <summary>
/// Triple DES of the SDK's config files in StreamingAssets. Those files hide their contents from a reader and this
/// project decodes none, so it holds no key and decoding always fails: the callers log it and keep their default config.
/// </summary>
public class Des3Utils
{
	public static byte[] Des3key;
	public static byte[] Des3iv;

	public static byte[] Des3DecodeECB(byte[] key, byte[] iv, byte[] data)
	{
		throw new System.NotSupportedException("The SDK's config files are not decoded here.");
	}
}
