namespace Independentsoft.Webdav.Exchange
{
    /// <summary>Added for the WebDAV client: called by FileDownload with its running progress.</summary>
    public delegate void DownloadProgressEventHandler(object sender, ProgressEventArgs e);
}
