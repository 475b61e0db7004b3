namespace Independentsoft.Webdav.Exchange
{
    /// <summary>Added for the WebDAV client: called by FileUpload with its running progress.</summary>
    public delegate void UploadProgressEventHandler(object sender, ProgressEventArgs e);
}
