/*
 * Path root prefixes: a file URL scheme for local files, empty for streaming assets.
 */
using UnityEngine;

public class GEUpdateGlobal {
	
	public static string LOCAL_FILE_PATH_ROOT { get {
			string returnValue = "file://";
			return returnValue;
		} }
	
	public static string LOCAL_STREAMING_PATH_ROOT { get {
			string returnValue = string.Empty;
			return returnValue;
		} }
}
