using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{

    /// <summary>
    /// Site page data resource. The actual data of the site page.
    /// </summary>
    public class SitePageData
    {
        public string InnerHtml;

        public SitePageData()
        {

        }

        /// <summary>
        /// InnerHtml holds the raw string from the response and is not parsed or validated.
        /// </summary>
        internal SitePageData(JsonObject json)
        {
            InnerHtml = json.GetStringValue("innerHtml");
        }
    }
}
