using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// The site resource provides a container for describing a SharePoint site.
    /// </summary>
    public class Site
    {
        /// <summary>Read-only. Identifier of the site.</summary>
        public string Id { get; }
        /// <summary>Read-only. Timestamp of when this site was created.</summary>
        public DateTime CreatedTime { get; }
        /// <summary>Read-only. The description of the site in HTML format.</summary>
        public string Description { get; }
        /// <summary>Read-only. The entity-tag for the site.</summary>
        public string ETag { get; }
        /// <summary>Read-only. The name of the site as displayed, for example “HR Site”.</summary>
        public string DisplayName { get; }
        /// <summary>Read-only. Timestamp of when this site was last modified. Note that some types of modifications to content within the site, for example, modifications to site columns, content types, etc., are not currently detected automatically. If those modifications must be detected, those actions should be made through the API. In the event the automatic detection fails to recognize a modification, lastModifiedDateTime still updates automatically within 4 hours.</summary>
        public DateTime LastModifiedTime { get; }
        /// <summary>Read-only. * The name of the site which forms the orignal end of its URL. Corresponds to the name provided when creating a new site using the API  * The name of the site which forms its URL. For example, example for a site reachable at the URL https://contoso.sharepoint.com/sales/marketing, the name would be marketing. This field may be used for example to create new sites as children of this site.</summary>
        public string Name { get; }
        /// <summary>Read-only. If present, indicates that this is a root site collection. A site collection contains a root site and all the sites beneath it in the hierarchy. The root site is the anchor between humans and the context provided by the site collection. A site collection site, however, may also be widely visible, for example, contoso.sharepoint.com is still a common identifier for the whole organization..</summary>
        public bool IsRoot { get; }
        /// <summary>Read-only. Returns identifiers useful for SharePoint REST compatibility. Only on the root site.</summary>
        public SharePointIds SharePointIds { get; }
        /// <summary>Read-only. Provides details about the site's site collection. Available only on the root site.</summary>
        public SiteCollection SiteCollection { get; }
        /// <summary>Read-only. URL that displays the site in the browser.</summary>
        public string WebUrl { get; }

        public Site()
        {

        }

        /// <summary>
        /// The "root" and "siteCollection" facets are detected by the presence of an object, not by
        /// their contents. An empty object still counts.
        /// </summary>
        internal Site(JsonObject json)
        {
            Id = json.GetStringValue("id");
            CreatedTime = json.GetDateTimeValue("createdDateTime");
            Description = json.GetStringValue("description");
            ETag = json.GetStringValue("eTag");
            DisplayName = json.GetStringValue("displayName");
            LastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");
            Name = json.GetStringValue("name");

            // "root" carries no data here. Its presence alone sets IsRoot, and its absence leaves
            // it false.
            if (json.GetObjectValue("root") != null)
            {
                IsRoot = true;
            }

            // Nested objects stay null when their key is missing, so callers must null-check
            // SharePointIds and SiteCollection.
            if (json.GetObjectValue("sharepointIds") != null)
            {
                SharePointIds = new SharePointIds(json.GetObjectValue("sharepointIds"));
            }

            if (json.GetObjectValue("siteCollection") != null)
            {
                SiteCollection = new SiteCollection(json.GetObjectValue("siteCollection"));
            }

            WebUrl = json.GetStringValue("webUrl");
        }

        /// <summary>
        /// Returns null when the response had no displayName.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
