/// <summary>
/// Stages of the resource version check that ResourceManager posts with NOTIFY_DOWNLOAD_RESOURCE.
/// </summary>
public enum VerCheckState
{
	downVersioninfo,
	downFile,
	verCheckFinish,
}
