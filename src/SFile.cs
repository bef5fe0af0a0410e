/// <summary>
/// Plain holder pairing a file name with a version string.
/// </summary>
public class SFile {
	public string _fileName;
	public string _version;
}
