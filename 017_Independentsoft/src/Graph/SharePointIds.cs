/*
 * Holds the SharePoint identifiers for a list, list item, site, tenant and web as read-only
 * values. Only the internal constructor fills them, each from the same-named camelCase key of a
 * parsed JSON object. The public parameterless constructor leaves every value null.
 */
namespace Independentsoft.Graph
{
    public class SharePointIds
    {
        /// <summary>
        /// Every field is readonly and exposed through a getter only, so the values cannot change
        /// after construction.
        /// </summary>
        private readonly string listId;
        private readonly string listItemId;
        private readonly string listItemUniqueId;
        private readonly string siteId;
        private readonly string siteUrl;
        private readonly string tenantId;
        private readonly string webId;

        public string ListId
        {
            get
            {
                return listId;
            }
        }

        public string ListItemId
        {
            get
            {
                return listItemId;
            }
        }

        public string ListItemUniqueId
        {
            get
            {
                return listItemUniqueId;
            }
        }

        public string SiteId
        {
            get
            {
                return siteId;
            }
        }

        public string SiteUrl
        {
            get
            {
                return siteUrl;
            }
        }

        public string TenantId
        {
            get
            {
                return tenantId;
            }
        }

        public string WebId
        {
            get
            {
                return webId;
            }
        }

        public SharePointIds()
        { 
        }

        /// <summary>
        /// The key names mirror the field names one for one. For example, "siteUrl" goes into
        /// siteUrl.
        /// </summary>
        internal SharePointIds(Json.Parser.JsonObject item)
        {
            listId = item.GetStringValue("listId");
            listItemId = item.GetStringValue("listItemId");
            listItemUniqueId = item.GetStringValue("listItemUniqueId");
            siteId = item.GetStringValue("siteId");
            siteUrl = item.GetStringValue("siteUrl");
            tenantId = item.GetStringValue("tenantId");
            webId = item.GetStringValue("webId");
        }
    }
}
