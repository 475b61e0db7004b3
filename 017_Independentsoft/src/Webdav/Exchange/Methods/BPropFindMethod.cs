namespace Independentsoft.Webdav.Exchange.Methods
{
    /// <summary>
    /// Added for the WebDAV client: the BPROPFIND verb; a PROPFIND body with the item names in a
    /// target element.
    /// </summary>
    public class BPropFindMethod : WebdavMethod
    {
        public static readonly string MethodName = "BPROPFIND";

        public string GenerateRequestBody(PropertyName[] propertyName, string[] fileNames)
        {
            return AddTarget(new PropFindMethod().GenerateRequestBody(propertyName), fileNames);
        }

        public string GenerateRequestBodyAllNames(string[] fileNames)
        {
            return AddTarget(new PropFindMethod().GenerateRequestBodyAllNames(), fileNames);
        }

        public string GenerateRequestBodyAll(string[] fileNames)
        {
            return AddTarget(new PropFindMethod().GenerateRequestBodyAll(), fileNames);
        }

        private static string AddTarget(string propfind, string[] fileNames)
        {
            int end = propfind.LastIndexOf("</");

            return propfind.Substring(0, end) + "<D:target>" + BCopyMethod.Targets(fileNames) + "</D:target>" + propfind.Substring(end);
        }
    }
}
