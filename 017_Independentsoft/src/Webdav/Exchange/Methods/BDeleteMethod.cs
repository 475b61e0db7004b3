namespace Independentsoft.Webdav.Exchange.Methods
{
    /// <summary>
    /// Added for the WebDAV client: the BDELETE verb and its body, one target per item name.
    /// </summary>
    public class BDeleteMethod : WebdavMethod
    {
        public static readonly string MethodName = "BDELETE";

        public string GenerateRequestBody(string[] fileNames)
        {
            return "<?xml version=\"1.0\"?><D:delete xmlns:D=\"DAV:\"><D:target>" + BCopyMethod.Targets(fileNames) + "</D:target></D:delete>";
        }
    }
}
