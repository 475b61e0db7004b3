using System.Collections;

namespace Independentsoft.Webdav.Exchange.Methods
{
    /// <summary>
    /// Added for the WebDAV client: the BMOVE verb; its body has the form of BCopyMethod's.
    /// </summary>
    public class BMoveMethod : WebdavMethod
    {
        public static readonly string MethodName = "BMOVE";

        public string GenerateRequestBody(string[] fileNames, string[] keepalive, bool omit)
        {
            return BCopyMethod.GetXml("move", BCopyMethod.Targets(fileNames), BCopyMethod.KeepAlive(keepalive), omit);
        }

        public string GenerateRequestBody(Hashtable fileNames, string[] keepalive, bool omit)
        {
            return BCopyMethod.GetXml("move", BCopyMethod.Targets(fileNames), BCopyMethod.KeepAlive(keepalive), omit);
        }

        public string GenerateRequestBody(string[] fileNames, bool keepalive, bool omit)
        {
            return BCopyMethod.GetXml("move", BCopyMethod.Targets(fileNames), keepalive ? "*" : null, omit);
        }

        public string GenerateRequestBody(Hashtable fileNames, bool keepalive, bool omit)
        {
            return BCopyMethod.GetXml("move", BCopyMethod.Targets(fileNames), keepalive ? "*" : null, omit);
        }
    }
}
