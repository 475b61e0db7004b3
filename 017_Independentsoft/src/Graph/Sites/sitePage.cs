/*
 * Describes a site page and converts it between parsed JSON and outgoing JSON text for create and
 * update requests. The internal constructor fills both the settable fields and the read-only
 * properties, building nested IdentitySet, ItemReference, ContentTypeInfo, WebPart and
 * PublicationProperties objects from their sub-objects. The two serializers cover only Name,
 * Description, Title, PageLayout, ContentType, PublishingState and WebParts, appending one Util
 * fragment for each, trimming trailing commas and closing with a brace. Because ContentType has no
 * setter, it is non-null only on a page built from JSON.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// The sitePage resource provides a container for describing settings specific to site pages, such as publication status. This resource inherits from baseItem.
    /// </summary>
    public class SitePage : ICreatable, IUpdatable
    {
        /// <summary>The unique identifier for the page.</summary>
        public string Id;
        /// <summary>The display name of the page.</summary>
        public string Name;
        /// <summary>User who created the file. Read-only.</summary>
        public IdentitySet CreatedBy { get; }
        /// <summary>Date and time of item creation. Read-only.</summary>
        public DateTime CreatedTime { get; }
        /// <summary>The description of the page.</summary>
        public string Description;
        /// <summary>ETag for the file. Read-only.</summary>
        public string ETag { get; }
        /// <summary>User who last modified the file. Read-only.</summary>
        public IdentitySet LastModifiedBy { get; }
        /// <summary>Date and time of last modification. Read-only.</summary>
        public DateTime LastModifiedTime { get; }
        /// <summary>Container of the page. Read-only.</summary>
        public ItemReference ParentReference { get; }
        /// <summary>URL that displays the page in the browser. Read-only.</summary>
        public string WebUrl { get; }
        /// <summary>The value of the title field of the page resource.</summary>
        public string Title;
        /// <summary>The value of the pageLayout field of the page resource.</summary>
        public string PageLayout;
        /// <summary>The content type of the page. Read-only.</summary>
        public ContentTypeInfo ContentType { get; }
        /// <summary>The collections of WebPart resources on the page.</summary>
        public IList<WebPart> WebParts { get; } = new List<WebPart>();
        /// <summary>The publication status of the file. Optional.</summary>
        public PublicationProperties PublishingState;

        public SitePage()
        {

        }

        /// <summary>
        /// Nested objects are built only when their key yields an object, so any absent part leaves
        /// its property null.
        /// </summary>
        internal SitePage(JsonObject json)
        {
            Id = json.GetStringValue("id");
            Name = json.GetStringValue("name");

            if (json.GetObjectValue("createdBy") != null)
            {
                CreatedBy = new IdentitySet(json.GetObjectValue("createdBy"));
            }

            CreatedTime = json.GetDateTimeValue("createdDateTime");
            Description = json.GetStringValue("description");
            ETag = json.GetStringValue("eTag");

            if (json.GetObjectValue("lastModifiedBy") != null)
            {
                LastModifiedBy = new IdentitySet(json.GetObjectValue("lastModifiedBy"));
            }

            LastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");

            if (json.GetObjectValue("parentReference") != null)
            {
                ParentReference = new ItemReference(json.GetObjectValue("parentReference"));
            }

            WebUrl = json.GetStringValue("webUrl");
            Title = json.GetStringValue("title");
            PageLayout = json.GetStringValue("pageLayout");

            if (json.GetObjectValue("contentType") != null)
            {
                ContentType = new ContentTypeInfo(json.GetObjectValue("contentType"));
            }

            // Each array element is cast to JsonObject, so an element of another kind throws
            // InvalidCastException. Parts are added in array order to the list created by the
            // property initializer.
            foreach (JsonValue jsonValue in json.GetArrayValues("webParts"))
            {
                WebPart item = new WebPart((JsonObject)jsonValue);
                WebParts.Add(item);
            }

            if (json.GetObjectValue("publishingState") != null)
            {
                PublishingState = new PublicationProperties(json.GetObjectValue("publishingState"));
            }
        }

        /// <summary>
        /// Strings are written only when neither null nor empty, nested objects only when not null,
        /// and WebParts only when it holds at least one part. For example, a new page with only
        /// Title set gives just a title fragment.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "";

            {
                if (!string.IsNullOrEmpty(Name))
                {
                    json += Util.ToJson("name", Name);
                }

                if (!string.IsNullOrEmpty(Description))
                {
                    json += Util.ToJson("description", Description);
                }

                if (!string.IsNullOrEmpty(Title))
                {
                    json += Util.ToJson("title", Title);
                }

                if (!string.IsNullOrEmpty(PageLayout))
                {
                    json += Util.ToJson("pageLayout", PageLayout);
                }

                if (ContentType != null)
                {
                    json += Util.ToJson("contentType", ContentType);
                }

                if (PublishingState != null)
                {
                    json += Util.ToJson("publishingState", PublishingState);
                }

                if (WebParts.Count > 0)
                {
                    json += Util.ToJson("webParts", WebParts);
                }

                json = json.TrimEnd(',');
            }

            json += "}";
            return json;
        }
        /// <summary>
        /// Null selects the value-based rule of the list overload.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// An empty list chooses by value: strings when not null (which, unlike create, lets an
        /// empty string through), objects when not null, and WebParts when non-empty. A non-empty
        /// list writes exactly the named keys regardless of value, so ["description"] with
        /// Description null still sends a description fragment.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "";

            {
                // Because && binds tighter than ||, each test reads as named OR (no names AND
                // value set).
                if (propertyNames.Contains("name") || propertyNames.Count == 0 && Name != null)
                {
                    json += Util.ToUpdateJson("name", Name);
                }

                if (propertyNames.Contains("description") || propertyNames.Count == 0 && Description != null)
                {
                    json += Util.ToUpdateJson("description", Description);
                }

                if (propertyNames.Contains("title") || propertyNames.Count == 0 && Title != null)
                {
                    json += Util.ToUpdateJson("title", Title);
                }

                if (propertyNames.Contains("pageLayout") || propertyNames.Count == 0 && PageLayout != null)
                {
                    json += Util.ToUpdateJson("pageLayout", PageLayout);
                }

                if (propertyNames.Contains("contentType") || propertyNames.Count == 0 && ContentType != null)
                {
                    json += Util.ToUpdateJson("contentType", ContentType);
                }

                if (propertyNames.Contains("publishingState") || propertyNames.Count == 0 && PublishingState != null)
                {
                    json += Util.ToUpdateJson("publishingState", PublishingState);
                }

                // Naming webParts sends the collection even when it is empty.
                if (propertyNames.Contains("webParts") || propertyNames.Count == 0 && WebParts.Count > 0)
                {
                    json += Util.ToUpdateJson("webParts", WebParts);
                }

                // Trailing commas are trimmed before the closing brace. A list naming none of
                // these seven keys yields only the brace.
                json = json.TrimEnd(',');
            }

            json += "}";
            return json;
        }

        public override string ToString()
        {
            // Returns Name, which is null if it was never set or read.
            return Name;
        }
    }
}
