using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents search criteria for search folders.
    /// </summary>
    public class SearchFolderParameters
    {
        /// <summary>
        /// Defaults to an empty list. The constructors below replace it with the caller's list,
        /// which may be null.
        /// </summary>
        private IList<FolderId> folderIds = new List<FolderId>();
        private Restriction restriction;
        private SearchFolderTraversal traversal;

        /// <summary>
        /// Specifies a new instance of the SearchFolderParameters class.
        /// </summary>
        public SearchFolderParameters()
        {
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolderParameters class.
        /// </summary>
        /// <param name="folderIds">Specifies folders to search through.</param>
        public SearchFolderParameters(IList<FolderId> folderIds)
        {
            // Stores the caller's list itself, so later changes to that list show up in FolderIds
            // and in the update XML.
            this.folderIds = folderIds;
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolderParameters class.
        /// </summary>
        /// <param name="folderIds">Specifies folders to search through.</param>
        /// <param name="restriction">Specifies the condition by which items are filtered.</param>
        public SearchFolderParameters(IList<FolderId> folderIds, Restriction restriction)
        {
            this.folderIds = folderIds;
            this.restriction = restriction; 
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolderParameters class.
        /// </summary>
        /// <param name="folderIds">Specifies folders to search through.</param>
        /// <param name="restriction">Specifies the condition by which items are filtered.</param>
        /// <param name="traversal">Specifies how folders are to be searched.</param>
        public SearchFolderParameters(IList<FolderId> folderIds, Restriction restriction, SearchFolderTraversal traversal)
        {
            this.folderIds = folderIds;
            this.restriction = restriction;
            this.traversal = traversal;
        }

        /// <summary>
        /// Retrieves a string representation of parameters.
        /// </summary>
        public override string ToString()
        {
            // Traversal is always written, even when it was never set and still holds its default
            // enum value.
            String value = "<t:SetFolderField><t:FieldURI FieldURI=\"searchfolder:SearchParameters\" /><t:Folder><t:SearchParameters Traversal=\"" + EnumConverter.ToString(traversal) + "\">";

            if (restriction != null)
            {
                // Restriction is written before BaseFolderIds. This follows the element order used
                // inside SearchParameters.
                value += "<t:Restriction>" + restriction.ToString() + "</t:Restriction>";
            }

            // A null or empty folder list omits BaseFolderIds entirely rather than writing an
            // empty element.
            if (folderIds != null && folderIds.Count > 0)
            {
                value += "<t:BaseFolderIds>";

                for (int i = 0; i < folderIds.Count; i++)
                {
                    value += folderIds[i].ToXml();
                }

                value += "</t:BaseFolderIds>";
            }

            value += "</t:SearchParameters></t:Folder></t:SetFolderField>";

            return value;
        }

        /// <summary>
        /// Gets the list of folders to search on.
        /// </summary>
        public IList<FolderId> FolderIds
        {
            // Returns the stored list itself, so callers add or remove folders through it. There
            // is no setter, so a null list passed to a constructor cannot be replaced later.
            get
            {
                return folderIds;
            }
        }

        /// <summary>
        /// Gets or sets the condition by which items are filtered.
        /// </summary>
        public Restriction Restriction
        {
            get
            {
                return restriction;
            }

            set
            {
                restriction = value;
            }
        }

        /// <summary>
        /// Gets or sets how folders are to be searched.
        /// </summary>
        public SearchFolderTraversal Traversal
        {
            get
            {
                return traversal;
            }

            set
            {
                traversal = value;
            }
        }
    }
}
