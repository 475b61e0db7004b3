using System.Collections.Generic;
using System.Net.Security;
using System.Xml.Serialization;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// FolderChange represents the changes that are applied to a folder object.
    /// </summary>
    public class FolderChange
    {
        /// <summary>
        /// Either list may be null when a list constructor was given null. ToString tolerates this,
        /// but the PropertiesToSet and PropertiesToDelete getters then return null.
        /// </summary>
        private FolderId folderId;
        private IList<Property> propertiesToSet = new List<Property>();
        private IList<PropertyPath> propertiesToDelete = new List<PropertyPath>();
        private IList<Property> propertiesToAppend = new List<Property>();

        /// <summary>
        /// Initializes a new instance of the FolderChange class.
        /// </summary>
        public FolderChange()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="folderId">The identifier of the folder that is updated.</param>
        /// <param name="propertyToSet">The properties that are set or changed on the item.</param>
        public FolderChange(FolderId folderId, Property propertyToSet)
        {
            // The single-property constructors add to the freshly created lists. A null argument
            // is stored as a null entry, and ToString skips it.
            this.folderId = folderId;
            this.propertiesToSet.Add(propertyToSet);
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="folderId">The identifier of the folder that is updated.</param>
        /// <param name="propertyToDelete">The properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(FolderId folderId, PropertyPath propertyToDelete)
        {
            this.folderId = folderId;
            this.propertiesToDelete.Add(propertyToDelete);
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="folderId">The identifier of the folder that is updated.</param>
        /// <param name="propertyToSet">The properties that are set or changed on the item.</param>
        /// <param name="propertyToDelete">The properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(FolderId folderId, Property propertyToSet, PropertyPath propertyToDelete)
        {
            // The delete entry is added before the set entry, but ToString always writes every set
            // entry before any delete entry, whatever order the lists were filled in.
            this.folderId = folderId;
            this.propertiesToDelete.Add(propertyToDelete);
            this.propertiesToSet.Add(propertyToSet);
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="standardFolder">The standard folder.</param>
        /// <param name="propertyToSet">The properties that are set or changed on the item.</param>
        public FolderChange(StandardFolder standardFolder, Property propertyToSet)
        {
            this.folderId = new StandardFolderId(standardFolder);
            this.propertiesToSet.Add(propertyToSet);
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="standardFolder">The standard folder.</param>
        /// <param name="propertyToDelete">The properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(StandardFolder standardFolder, PropertyPath propertyToDelete)
        {
            this.folderId = new StandardFolderId(standardFolder);
            this.propertiesToDelete.Add(propertyToDelete);
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="standardFolder">The standard folder.</param>
        /// <param name="propertyToSet">The properties that are set or changed on the item.</param>
        /// <param name="propertyToDelete">The properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(StandardFolder standardFolder, Property propertyToSet, PropertyPath propertyToDelete)
        {
            this.folderId = new StandardFolderId(standardFolder);
            this.propertiesToDelete.Add(propertyToDelete);
            this.propertiesToSet.Add(propertyToSet);
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="folderId">The identifier of the folder that is updated.</param>
        /// <param name="propertiesToSet">One or more properties that are set or changed on the item.</param>
        public FolderChange(FolderId folderId, IList<Property> propertiesToSet)
        {
            // The caller's list is stored by reference and not copied. Later changes to that list,
            // made through either reference, appear in the generated XML, and the default empty
            // list is discarded.
            this.folderId = folderId;
            this.propertiesToSet = propertiesToSet;
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="folderId">The identifier of the folder that is updated.</param>
        /// <param name="propertiesToDelete">One or more properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(FolderId folderId, IList<PropertyPath> propertiesToDelete)
        {
            this.folderId = folderId;
            this.propertiesToDelete = propertiesToDelete;
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="folderId">The identifier of the folder that is updated.</param>
        /// <param name="propertiesToSet">One or more properties that are set or changed on the item.</param>
        /// <param name="propertiesToDelete">One or more properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(FolderId folderId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
        {
            this.folderId = folderId;
            this.propertiesToDelete = propertiesToDelete;
            this.propertiesToSet = propertiesToSet;
        }  

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="standardFolder">The identifier of the folder that is updated.</param>
        /// <param name="propertiesToSet">One or more properties that are set or changed on the item.</param>
        public FolderChange(StandardFolder standardFolder, IList<Property> propertiesToSet)
        {
            this.folderId = new StandardFolderId(standardFolder);
            this.propertiesToSet = propertiesToSet;
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="standardFolder">The identifier of the folder that is updated.</param>
        /// <param name="propertiesToDelete">One or more properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(StandardFolder standardFolder, IList<PropertyPath> propertiesToDelete)
        {
            this.folderId = new StandardFolderId(standardFolder);
            this.propertiesToDelete = propertiesToDelete;
        }

        /// <summary>
        /// Initializes a new instance of the FolderChange class. The folderChange element represents the changes that are applied to a single folder via an UpdateFolder operation.
        /// </summary>
        /// <param name="standardFolder">The identifier of the folder that is updated.</param>
        /// <param name="propertiesToSet">One or more properties that are set or changed on the item.</param>
        /// <param name="propertiesToDelete">One or more properties that are deleted from the item that is indicated by the folderId parameter.</param>
        public FolderChange(StandardFolder standardFolder, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
        {
            this.folderId = new StandardFolderId(standardFolder);
            this.propertiesToDelete = propertiesToDelete;
            this.propertiesToSet = propertiesToSet;
        }  

        /// <summary>
        /// Returns the string representation of the folderChange object.
        /// </summary>
        public override string ToString()
        {
            // Builds one FolderChange element. The folder id comes first, then an Updates element
            // holding all SetFolderField entries, then all DeleteFolderField entries, then all
            // AppendToFolderField entries. If
            // nothing qualifies, an empty Updates element is still written.
            string xml = "<t:FolderChange>";

            // A null folder id produces a FolderChange with no identifier element.
            if (folderId != null)
            {
                xml += folderId.ToString();
            }

            xml += "<t:Updates>";

            if(propertiesToSet != null && propertiesToSet.Count > 0)
            {                 
                for (int i = 0; i < propertiesToSet.Count; i++)
                {
                    // A property is written only when it is non-null, has a PropertyPath, and
                    // carries either a single Value or at least one entry in Values. Anything else
                    // is dropped silently rather than reported. For example, three entries where
                    // one lacks a value produce two SetFolderField elements.
                    if (propertiesToSet[i] != null)
                    {
                        if (propertiesToSet[i].PropertyPath != null)
                        {
                            if (propertiesToSet[i].Value != null || propertiesToSet[i].Values.Count > 0)
                            {
                                xml += "<t:SetFolderField>";
                                xml += propertiesToSet[i].ToXmlForFolder();
                                xml += "</t:SetFolderField>";
                            }
                        }
                    }
                }
            }

            if (propertiesToDelete != null && propertiesToDelete.Count > 0)
            {                
                for (int i = 0; i < propertiesToDelete.Count; i++)
                {
                    // Null delete entries are skipped. Each remaining path is written through its
                    // own ToString.
                    if (propertiesToDelete[i] != null)
                    {
                        xml += "<t:DeleteFolderField>";
                        xml += propertiesToDelete[i].ToString();
                        xml += "</t:DeleteFolderField>";
                    }
                }
            }

            if (propertiesToAppend != null && propertiesToAppend.Count > 0)
            {
                for (int i = 0; i < propertiesToAppend.Count; i++)
                {
                    if (propertiesToAppend[i] != null && propertiesToAppend[i].PropertyPath != null)
                    {
                        if (propertiesToAppend[i].Value != null || propertiesToAppend[i].Values.Count > 0)
                        {
                            xml += "<t:AppendToFolderField>";
                            xml += propertiesToAppend[i].ToXmlForFolder();
                            xml += "</t:AppendToFolderField>";
                        }
                    }
                }
            }

            xml += "</t:Updates>";

            xml += "</t:FolderChange>";

            return xml;

        }

        /// <summary>
        /// The identifier of the folder that is updated.
        /// </summary>
        public FolderId FolderId
        {
            get{ return folderId; }
            set{ folderId = value; }
        }

        /// <summary>
        /// One or more properties that are set or changed on the item.
        /// </summary>
        public IList<Property> PropertiesToSet
        {
            // This exposes the live list, so adding to it before calling ToString changes the
            // request. There is no setter, so replacing the list is possible only through the
            // constructors.
            get{ return propertiesToSet; }
        }

        /// <summary>
        /// One or more properties that are deleted from the item that is indicated by the folderId parameter.
        /// </summary>
        public IList<PropertyPath> PropertiesToDelete
        {
            get{ return propertiesToDelete; }
        }

        /// <summary>
        /// One or more properties that need to be appended to the item that is indicated by the folderId parameter.
        /// </summary>
        public IList<Property> PropertiesToAppend
        {
            // ToString writes entries added here as AppendToFolderField elements.
            get{ return propertiesToAppend; }
        }
    }
}
