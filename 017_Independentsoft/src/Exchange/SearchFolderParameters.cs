using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the parameters for a search folder. 
    /// </summary>
    public class SearchFolderParameters
    {
        private IList<FolderId> folderIds = new List<FolderId>();
        private Restriction restriction;
        /// <summary>
        /// If no traversal is set, the enum's default value is written out.
        /// </summary>
        private SearchFolderTraversal traversal;

        /// <summary>
        /// Creates new instance of SearchFolderParameters class.
        /// </summary>
        public SearchFolderParameters()
        {
        }

        /// <summary>
        /// Creates new instance of SearchFolderParameters class with specified folder ids.
        /// </summary>
        /// <param name="folderIds">The folder ids.</param>
        public SearchFolderParameters(IList<FolderId> folderIds)
        {
            // The list passed in is stored as it is, so later changes by the caller show up here.
            // Passing null leaves FolderIds null, and ToString then writes no BaseFolderIds
            // element.
            this.folderIds = folderIds;
        }

        /// <summary>
        /// Creates new instance of SearchFolderParameters class with specified folder ids and restrictions.
        /// </summary>
        /// <param name="folderIds">The folder ids.</param>
        /// <param name="restriction">The search restriction.</param>
        public SearchFolderParameters(IList<FolderId> folderIds, Restriction restriction)
        {
            this.folderIds = folderIds;
            this.restriction = restriction;
        }

        /// <summary>
        /// Creates new instance of SearchFolderParameters class with specified folder ids, restriction and folder traverser.
        /// </summary>
        /// <param name="folderIds">The folder ids.</param>
        /// <param name="restriction">The search restriction.</param>
        /// <param name="traversal">The folder traversal.</param>
        public SearchFolderParameters(IList<FolderId> folderIds, Restriction restriction, SearchFolderTraversal traversal)
        {
            this.folderIds = folderIds;
            this.restriction = restriction;
            this.traversal = traversal;
        }

        /// <summary>
        /// Returns String that represents current SearchFolderParameters.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The Traversal attribute is always written. Restriction comes before BaseFolderIds,
            // and ToString keeps that element order.
            string xml = "<SearchParameters Traversal=\"" + global::EnumStrings.FormatSearchFolderTraversal(traversal) + "\">";

            if (restriction != null)
            {
                xml += "<Restriction>" + restriction.ToString() + "</Restriction>";
            }

            // A null or empty list leaves BaseFolderIds out altogether instead of writing an empty
            // element.
            if (folderIds != null && folderIds.Count > 0)
            {
                xml += "<BaseFolderIds>";

                for (int i = 0; i < folderIds.Count; i++)
                {
                    xml += folderIds[i].ToXml();
                }

                xml += "</BaseFolderIds>";
            }

            xml += "</SearchParameters>";

            return xml;
        }

        /// <summary>
        /// Folder ids.
        /// </summary>
        public IList<FolderId> FolderIds
        {
            // There is no setter, but the returned list can be changed in place to add or remove
            // base folders.
            get
            {
                return folderIds;
            }
        }

        /// <summary>
        /// Search restriction.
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
        /// Folder traverser.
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
