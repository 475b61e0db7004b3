using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Provides details about the site's site collection.
    /// </summary>
    public class SiteCollection
    {
        /// <summary>Read-only. The hostname for the site collection.</summary>
        public string Hostname { get; }
        /// <summary>Read-only. The code of the geographic region where the site collection resides.</summary>
        public string DataLocationCode { get; }
        /// <summary>Read-only. If present, indicates that this is a root site collection.</summary>
        public bool IsRoot { get; }

        public SiteCollection()
        {

        }

        /// <summary>
        /// Only the presence of a "root" object sets IsRoot. Its value is never inspected.
        /// </summary>
        internal SiteCollection(JsonObject json)
        {
            Hostname = json.GetStringValue("hostname");
            DataLocationCode = json.GetStringValue("dataLocationCode");

            if (json.GetObjectValue("root") != null)
            {
                IsRoot = true;
            }
        }
    }
}
