/*
 * Version manifest: an overall version string plus each file's name and numeric version.
 */
using System.Collections.Generic;

public class FileBean{
	public string fileName;
	public uint version;
}

public class VersionFileBean{
	public string version;
	public List<FileBean> files = new List<FileBean>();
}
