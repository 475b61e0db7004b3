using Independentsoft.Json.Parser;
using System.Collections.Generic;
using System;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Represents a SharePoint Lists object
    /// </summary>
    public class List : ICreatable, IUpdatable
    {
        /// <summary>
        /// The unique identifier for the list.
        /// </summary>
        public string Id;

        /// <summary>
        /// The name of the list.
        /// </summary>
        public string Name;

        /// <summary>
        /// Server-assigned values are readonly and set only by the JSON constructor, so a List
        /// built in code leaves them at their defaults.
        /// </summary>
        readonly IdentitySet createdBy;
        /// <summary>
        /// The user who created the list.
        /// </summary>
        public IdentitySet CreatedBy
        {
            get { return createdBy; }
        }

        readonly DateTime createdTime;
        /// <summary>
        /// The date and time the list was created
        /// </summary>
        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        /// <summary>
        /// The description of the list.
        /// </summary>
        public string Description;

        readonly string eTag;
        /// <summary>
        /// An eTag for the list.
        /// </summary>
        public string ETag
        {
            get { return eTag; }
        }

        readonly IdentitySet lastModifiedBy;
        /// <summary>
        /// The user who last modified the list.
        /// </summary>
        public IdentitySet LastModifiedBy
        {
            get { return lastModifiedBy; }
        }

        readonly DateTime lastModifiedTime;
        /// <summary>
        /// The date and time the list was last modified
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        readonly string webUrl;
        /// <summary>
        /// The URL of the list.
        /// </summary>
        public string WebUrl
        {
            get { return webUrl; }
        }

        /// <summary>
        /// Collections are created once and never replaced. Callers add to them directly, and the
        /// JSON constructor appends to the same instances.
        /// </summary>
        readonly IList<ColumnDefinition> columns = new List<ColumnDefinition>();
        /// <summary>
        /// The columns in this list.
        /// </summary>
        public IList<ColumnDefinition> Columns
        {
            get { return columns; }
        }

        readonly IList<ContentType> contentTypes = new List<ContentType>();
        /// <summary>
        ///  The content types that are present in this list.
        /// </summary>
        public IList<ContentType> ContentTypes
        {
            get { return contentTypes; }
        }

        /// <summary>
        /// The displayable title of the list.
        /// </summary>
        public string DisplayName;

        /// <summary>
        ///  Additional list template information for SharePoint system-provided list types.
        /// </summary>
        public ListInfo Info;

        readonly bool isSystem;
        /// <summary>
        ///  If present, indicates that this is a system-managed list. 
        /// </summary>
        public bool IsSystem
        {
            get { return isSystem; }
        }

        readonly IList<ListItem> items = new List<ListItem>();
        /// <summary>
        ///  All items contained in the list.
        /// </summary>
        public IList<ListItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Initializes a new instance of the List class.
        /// </summary>
        public List()
        {
        }

        /// <summary>
        /// Reads a list from a service response. Nested objects stay null when their member is
        /// absent, and arrays are added in the order they appear.
        /// </summary>
        internal List(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");

            JsonObject createdByObject = jsonObject.GetObjectValue("createdBy");
            if (createdByObject != null)
            {
                createdBy = new IdentitySet(createdByObject);
            }
            // When the member is missing, the result depends on what GetDateTimeValue returns for
            // it.
            createdTime = jsonObject.GetDateTimeValue("createdDateTime");
            Description = jsonObject.GetStringValue("description");

            eTag = jsonObject.GetStringValue("eTag");

            JsonObject lastModifiedByObject = jsonObject.GetObjectValue("lastModifiedBy");
            if (lastModifiedByObject != null)
            {
                lastModifiedBy = new IdentitySet(lastModifiedByObject);
            }
            lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");
            webUrl = jsonObject.GetStringValue("webUrl");

            // Assumes every array element is an object, since the foreach casts each one to
            // JsonObject.
            foreach (JsonObject item in jsonObject.GetArrayValues("columns"))
            {
                ColumnDefinition column = new ColumnDefinition(item);

                Columns.Add(column);
            }

            foreach (JsonObject item in jsonObject.GetArrayValues("contentTypes"))
            {
                ContentType contentType = new ContentType(item);

                ContentTypes.Add(contentType);
            }

            DisplayName = jsonObject.GetStringValue("displayName");

            JsonObject listObject = jsonObject.GetObjectValue("list");
            if (listObject != null)
            {
                Info = new ListInfo(listObject);
            }

            // Only the presence of a "system" object matters here; its contents are not read. A
            // null or absent member leaves IsSystem false.
            if (jsonObject.GetObjectValue("system") != null)
            {
                isSystem = true;
            }

            foreach (JsonObject item in jsonObject.GetArrayValues("items"))
            {
                ListItem listItem = new ListItem(item);
                Items.Add(listItem);
            }
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToCreateJson()
        {
            string json = "";

            string innerJson = "";

            // On create, both empty and null strings are skipped. Update skips only null values.
            if (!string.IsNullOrEmpty(Name))
            {
				innerJson += "\"" + "name" + "\":" + "" + JsonFormatter.ConvertToString(Name) + ",";
            }
            if (!string.IsNullOrEmpty(Description))
            {
				innerJson += "\"" + "description" + "\":" + "" + JsonFormatter.ConvertToString(Description) + ",";
            }
            if (!string.IsNullOrEmpty(DisplayName))
            {
				innerJson += "\"" + "displayName" + "\":" + "" + JsonFormatter.ConvertToString(DisplayName) + ",";
            }
            if (Info != null)
            {
				// Info output is nested as written. ListInfo.ToCreateJson supplies only its
				// closing brace.
				innerJson += "\"" + "list" + "\":" + Info.ToCreateJson() + ",";
            }
            // The columns array is written only when it is non-empty. Each element comes from
            // ColumnDefinition.ToCreateJson and is followed by a comma.
            if (Columns.Count > 0)
            {
				innerJson += "\"" + "columns" + "\":" + "[";
                foreach (ColumnDefinition column in Columns)
                {
                    innerJson += column.ToCreateJson() + ",";
                }
                // This drops the comma after the last column before closing the array, for example
                // [a,b] rather than [a,b,].
                innerJson = innerJson.TrimEnd(',');
                innerJson += "]" + ",";
            }

            // This second trim removes the comma after the last member of the whole body.
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            string innerJson = "";

            if ((propertyNames.Contains("name")) || (propertyNames.Count == 0 && Name != null))
            {
				innerJson += "\"" + "name" + "\":" + "" + JsonFormatter.ConvertToString(Name) + ",";
            }
            if ((propertyNames.Contains("description")) || (propertyNames.Count == 0 && Description != null))
            {
				innerJson += "\"" + "description" + "\":" + "" + JsonFormatter.ConvertToString(Description) + ",";
            }
            if ((propertyNames.Contains("displayName")) || (propertyNames.Count == 0 && DisplayName != null))
            {
				innerJson += "\"" + "displayName" + "\":" + "" + JsonFormatter.ConvertToString(DisplayName) + ",";
            }
            // If "list" is named explicitly while Info is null, it is written as JSON null.
            if ((propertyNames.Contains("list")) || (propertyNames.Count == 0 && Info != null))
            {
				innerJson += "\"" + "list" + "\":" + (Info != null ? Info.ToUpdateJson() : "null") + ",";
            }
            // An explicit "columns" with no columns produces an empty array, "[]".
            if ((propertyNames.Contains("columns")) || (propertyNames.Count == 0 && Columns.Count > 0))
            {
				innerJson += "\"" + "columns" + "\":" + "[";
                foreach (ColumnDefinition column in Columns)
                {
                    // Columns are serialized with the parameterless update overload, so every
                    // column writes all of its own members.
                    innerJson += column.ToUpdateJson() + ",";
                }
                innerJson = innerJson.TrimEnd(',');
                innerJson += "]" + ",";
            }
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }

        /// <summary>
        /// Returns String that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
