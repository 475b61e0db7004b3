using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Contacts
{
    /// <summary>
    /// Represents a contact folder object.
    /// </summary>
    public class ContactFolder : ICreatable, IUpdatable
    {
        /// <summary>
        /// Stays None unless a response supplies a non-empty wellKnownName; locally created folders
        /// always report None.
        /// </summary>
        private readonly StandardMailboxFolder standardFolder = StandardMailboxFolder.None;

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public string Id;
       
        /// <summary>
        /// Gets or sets the display name of the folder.
        /// </summary>
        public string DisplayName;
        
        /// <summary>
        /// Gets or sets the parent folder's id.
        /// </summary>
        public string ParentFolderId;

        /// <summary>
        /// Gets a value that indicates whether this folder is a standard Outlook folder.
        /// </summary>
        public StandardMailboxFolder StandardMailboxFolder
        {
            get
            {
                return standardFolder;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ContactFolder class.
        /// </summary>
        public ContactFolder()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ContactFolder class with specified name.
        /// </summary>
        /// <param name="displayName">Display name of contact folder.</param>
        public ContactFolder(string displayName)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// Builds a folder from a service response. Fields missing from the response are left null,
        /// so Id is null for a folder that was never read from the service.
        /// </summary>
        internal ContactFolder(JsonObject responseObject)
        {
            Id = responseObject.GetStringValue("id");
            DisplayName = responseObject.GetStringValue("displayName");
            ParentFolderId = responseObject.GetStringValue("parentFolderId");
            string standardFolderString = responseObject.GetStringValue("wellKnownName");
            // An absent or empty wellKnownName keeps the None default instead of being passed to
            // the convertor.
            if (!string.IsNullOrEmpty(standardFolderString))
            {
                standardFolder = BaseEnumConvertor.DeserializeWellKnownFolder(standardFolderString);
            }
        }

        /// <summary>
        /// Creates json string from contact folder object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToCreateJson()
        {
            string retVal = "{";

            // With neither property set, the body stays as "{}". Empty strings count as unset
            // here, unlike ToUpdateJson.
            if (!string.IsNullOrEmpty(DisplayName) || !string.IsNullOrEmpty(ParentFolderId))
            {
                if (!string.IsNullOrEmpty(DisplayName))
                {
                    retVal += ", \"displayName\": " + Json.Parser.JsonString.Quote(DisplayName);
                }

                if (!string.IsNullOrEmpty(ParentFolderId))
                {
                    retVal += ", \"parentFolderId\": \"" + ParentFolderId + "\"";
                }

                // Writes only displayName and parentFolderId; Id and the standard folder kind are
                // never sent on create.
                retVal = retVal.Replace("{, ", "{");
            }

            retVal += "}";
            return retVal;
        }

        /// <summary>
        /// Creates update json string from contact folder object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Creates update json string from section for specified properties.
        /// </summary>
        /// <param name="propertyNames">List of properties.</param>
        /// <returns>Json string.</returns>        
        public string ToUpdateJson(IList<string> propertyNames)
        {
            string retVal = "{";

            // A null list is treated like an empty one. An empty list means "every property that
            // has a value", not "no properties".
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            // Naming displayName explicitly writes it even when null, which sends JSON null.
            // Without a list, a null name is skipped. An empty string still counts as set and is
            // written as "".
            if (propertyNames.Contains("displayName") || ((propertyNames.Count == 0 && DisplayName != null)))
            {
                retVal += ", \"displayName\": " + (DisplayName != null ? Json.Parser.JsonString.Quote(DisplayName) : "null");
            }

            retVal = retVal.Replace("{, ", "{");

            retVal += "}";
            return retVal;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns null when DisplayName is unset.
            return DisplayName;
        }
    }
}
