namespace Independentsoft.Webdav.Exchange.ContentClass
{
    /// <summary>Added for the WebDAV client: a task item.</summary>
    public class Task : Item
    {
        public Task()
        {
            MessageClass = "IPM.Task";
        }
    }
}
