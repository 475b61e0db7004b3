namespace Independentsoft.Webdav
{
	/// <summary>
	/// Receives the progress of a download started with Resource.DownloadFile.
	/// </summary>
	public delegate void DownloadProgressEventHandler(object sender, ProgressEventArgs e);

	/// <summary>
	/// Receives the progress of an upload started with Resource.UploadFile.
	/// </summary>
	public delegate void UploadProgressEventHandler(object sender, ProgressEventArgs e);
}
