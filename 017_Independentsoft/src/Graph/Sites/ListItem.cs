using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{   
    /// <summary>
    /// A read-only view of an item from a response. It has no create or update serializer, and all
    /// of its state except Description is set only by the JSON constructor.
    /// </summary>
    public class ListItem
    {
        readonly string id;
        /// <summary>
        /// The unique identifier for the list item.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        readonly string name;
        /// <summary>
        /// The name of the list item.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        readonly IdentitySet createdBy;
        /// <summary>
        /// The user who created the list item.
        /// </summary>
        public IdentitySet CreatedBy
        {
            get { return createdBy; }
        }

        readonly DateTime createdTime;
        /// <summary>
        /// The date and time the list item was created
        /// </summary>
        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        /// <summary>
        /// The description of the list item.
        /// </summary>
        public string Description;

        readonly string eTag;
        /// <summary>
        /// An eTag for the list item.
        /// </summary>
        public string ETag
        {
            get { return eTag; }
        }

        readonly IdentitySet lastModifiedBy;
        /// <summary>
        /// The user who last modified the list item.
        /// </summary>
        public IdentitySet LastModifiedBy
        {
            get { return lastModifiedBy; }
        }

        readonly DateTime lastModifiedTime;
        /// <summary>
        /// The date and time the list item was last modified
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        readonly ItemReference parentReference;
        /// <summary>
        ///  Reference to the parent of the list item.
        /// </summary>
        public ItemReference ParentReference
        {
            get { return parentReference; }
        }

        readonly SharePointIds sharePointIds;
        /// <summary>
        ///  The SharePoint identifiers of the list item.
        /// </summary>
        public SharePointIds SharePointIds
        {
            get { return sharePointIds; }
        }

        readonly string webUrl;
        /// <summary>
        /// The URL of the list item.
        /// </summary>
        public string WebUrl
        {
            get { return webUrl; }
        }

        readonly IList<ListItemField> fields = new List<ListItemField>();
        /// <summary>
        ///  Values of the columns set on this list item.
        /// </summary>
        public IList<ListItemField> Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Initializes a new instance of the ListItem class.
        /// </summary>
        public ListItem()
        {
        }


        /// <summary>
        /// Absent nested objects leave their properties null.
        /// </summary>
        internal ListItem(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            name = jsonObject.GetStringValue("name");

            JsonObject createdByObject = jsonObject.GetObjectValue("createdBy");
            if (createdByObject != null)
            {
                createdBy = new IdentitySet(createdByObject);
            }
            createdTime = jsonObject.GetDateTimeValue("createdDateTime");
            Description = jsonObject.GetStringValue("description");

            eTag = jsonObject.GetStringValue("eTag");

            JsonObject lastModifiedByObject = jsonObject.GetObjectValue("lastModifiedBy");
            if (lastModifiedByObject != null)
            {
                lastModifiedBy = new IdentitySet(lastModifiedByObject);
            }
            lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");

            JsonObject parentReferenceJsonObject = jsonObject.GetObjectValue("parentReference");
            if (parentReferenceJsonObject != null)
            {
                parentReference = new ItemReference(parentReferenceJsonObject);
            }

            // The response key is spelled "sharepointIds", with a lowercase p, and it has to match
            // exactly.
            JsonObject sharePointIdsJsonObject = jsonObject.GetObjectValue("sharepointIds");
            if (sharePointIdsJsonObject != null)
            {
                sharePointIds = new SharePointIds(sharePointIdsJsonObject);
            }

            webUrl = jsonObject.GetStringValue("webUrl");

            JsonObject fieldsObject = jsonObject.GetObjectValue("fields");
            if (fieldsObject != null)
            {
                // Every member of "fields" becomes one ListItemField, in response order. Duplicate
                // names are kept as separate entries.
                foreach (Member member in fieldsObject.Members)
                {
                    ListItemField field = new ListItemField();
                    field.Name = member.Name;
                    // Values of any JSON type are flattened to strings by the value's ToString, so
                    // numbers, booleans and nested objects lose their type.
                    field.Value = member.Value.ToString();
                    Fields.Add(field);
                }
            }
        }

        /// <summary>
        /// Returns String that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
