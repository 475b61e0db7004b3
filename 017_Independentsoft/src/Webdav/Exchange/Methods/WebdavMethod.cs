namespace Independentsoft.Webdav.Exchange.Methods
{
    /// <summary>
    /// Added for the WebDAV client: base of the method classes; holds the content type of the XML request bodies.
    /// </summary>
    public class WebdavMethod
    {
        public static readonly string ContentType = "text/xml";

        public WebdavMethod()
        {
        }
    }
}
