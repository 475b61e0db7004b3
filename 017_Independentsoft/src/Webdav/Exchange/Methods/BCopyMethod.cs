using System.Collections;
using System.Net;

namespace Independentsoft.Webdav.Exchange.Methods
{
    /// <summary>
    /// Added for the WebDAV client: the BCOPY verb and its body, one target per item; a Hashtable
    /// maps each item to its new name. keepalive and omit become a propertybehavior element.
    /// </summary>
    public class BCopyMethod : WebdavMethod
    {
        public static readonly string MethodName = "BCOPY";

        public string GenerateRequestBody(string[] fileNames, string[] keepalive, bool omit)
        {
            return GetXml("copy", Targets(fileNames), KeepAlive(keepalive), omit);
        }

        public string GenerateRequestBody(Hashtable fileNames, string[] keepalive, bool omit)
        {
            return GetXml("copy", Targets(fileNames), KeepAlive(keepalive), omit);
        }

        public string GenerateRequestBody(string[] fileNames, bool keepalive, bool omit)
        {
            return GetXml("copy", Targets(fileNames), keepalive ? "*" : null, omit);
        }

        public string GenerateRequestBody(Hashtable fileNames, bool keepalive, bool omit)
        {
            return GetXml("copy", Targets(fileNames), keepalive ? "*" : null, omit);
        }

        internal static string Targets(string[] fileNames)
        {
            string xml = "";

            for (int i = 0; i < fileNames.Length; i++)
            {
                xml += "<D:href>" + WebUtility.HtmlEncode(fileNames[i]) + "</D:href>";
            }

            return xml;
        }

        internal static string Targets(Hashtable fileNames)
        {
            string xml = "";

            foreach (DictionaryEntry entry in fileNames)
            {
                xml += "<D:href>" + WebUtility.HtmlEncode(entry.Key.ToString()) + "</D:href><D:dest>" + WebUtility.HtmlEncode(entry.Value.ToString()) + "</D:dest>";
            }

            return xml;
        }

        internal static string KeepAlive(string[] keepalive)
        {
            if (keepalive == null || keepalive.Length == 0)
            {
                return null;
            }

            return Targets(keepalive);
        }

        internal static string GetXml(string verb, string targets, string keepalive, bool omit)
        {
            string xml = "<?xml version=\"1.0\"?><D:" + verb + " xmlns:D=\"DAV:\"><D:target>" + targets + "</D:target>";

            if (keepalive != null || omit)
            {
                xml += "<D:propertybehavior>";
                xml += omit ? "<D:omit/>" : "<D:keepalive>" + keepalive + "</D:keepalive>";
                xml += "</D:propertybehavior>";
            }

            return xml + "</D:" + verb + ">";
        }
    }
}
