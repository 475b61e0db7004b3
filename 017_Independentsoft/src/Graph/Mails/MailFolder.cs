/*
 * Represents a mail folder whose name and id are public and writable, while the item counts,
 * parent id and standard folder kind are read-only and set only when the folder is built from a
 * parsed JSON object. ToCreateJson sends just the display name, and ToUpdateJson sends it either
 * when it is listed or, with no list, when it is not null.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class MailFolder : ICreatable, IUpdatable
    {
        public string Id;
        public string DisplayName;
        /// <summary>
        /// These stay at 0, null or None unless the internal JSON constructor fills them.
        /// </summary>
        readonly int childFolderCount;
        readonly string parentFolderId;
        readonly int totalItemCount;
        readonly int unreadItemCount;
        readonly StandardMailboxFolder standardFolder = StandardMailboxFolder.None;

        public int ChildFolderCount
        {
            get
            {
                return childFolderCount;
            }
        }

        public string ParentFolderId
        {
            get
            {
                return parentFolderId;
            }
        }

        public int TotalItemCount
        {
            get
            {
                return totalItemCount;
            }
        }

        public int UnreadItemCount
        {
            get
            {
                return unreadItemCount;
            }
        }

        public StandardMailboxFolder StandardFolder
        {
            get
            {
                return standardFolder;
            }
        }

        public MailFolder()
	    {
	    }

	    /// <summary>
	    /// Throws ArgumentNullException for a null name; an empty string is accepted here.
	    /// </summary>
	    public MailFolder(string displayName)
	    {
		    if(displayName == null)
            {
			    throw new ArgumentNullException("displayName");
		    }

		    DisplayName = displayName;
	    }

        internal MailFolder(JsonObject item)
	    {
		    Id = item.GetStringValue("id");
		    DisplayName = item.GetStringValue("displayName");
		    childFolderCount = item.GetIntValue("childFolderCount");
		    parentFolderId = item.GetStringValue("parentFolderId");
		    totalItemCount = item.GetIntValue("totalItemCount");
		    unreadItemCount = item.GetIntValue("unreadItemCount");

            // The standard folder kind is read from the StandardFolder key and kept at None when
            // that text is null or empty.
            string standardFolderText = item.GetStringValue("StandardFolder");

            if(!String.IsNullOrEmpty(standardFolderText))
            {
                standardFolder = Enum.ParseStringValue(standardFolderText);
            }
	    }

	    public string ToCreateJson()
	    {
		    string json = "{";

            // Null and empty names are both skipped, so such a folder gives {}, whereas the update
            // path below still sends an empty name.
            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonFormatter.CreateProperty("displayName", DisplayName);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
	    }

	    public string ToUpdateJson()
	    {
		    return ToUpdateJson(null);
	    }

	    public string ToUpdateJson(IList<string> propertyNames)
	    {
		    // A null list is treated as empty, which selects the non-null properties.
		    if(propertyNames == null)
            {
			    propertyNames = new List<string>();
		    }

		    string json = "{";

		    if(propertyNames.Contains("displayName") || ((propertyNames.Count == 0 && DisplayName != null)))
            {
			    json += JsonFormatter.UpdateProperty("displayName", DisplayName);
		    }

		    json = json.TrimEnd(',');

		    json += "}";

		    return json;
	    }

        public override string ToString()
	    {
		    return DisplayName;
	    }
    }
}
