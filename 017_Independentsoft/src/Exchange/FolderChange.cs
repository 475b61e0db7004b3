/*
 * Builds the XML fragment for one folder update: a target folder id plus lists of properties to
 * set, property paths to delete and properties to append. The constructors fill the id and the set
 * or delete list, either by adding one entry or by taking a caller's list as it stands. Append
 * entries can only be added through PropertiesToAppend. ToString walks the three lists in a fixed
 * order (set, delete, append) and wraps each kept entry in its own element inside one Updates
 * element.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class FolderChange
    {
        private FolderId folderId;
        /// <summary>
        /// All three lists start empty, so an instance made with the parameterless constructor can
        /// be filled through the getters without a null check.
        /// </summary>
        private IList<Property> propertiesToSet = new List<Property>();
        private IList<PropertyPath> propertiesToDelete = new List<PropertyPath>();
        private IList<Property> propertiesToAppend = new List<Property>();

        public FolderChange()
        {
        }

        public FolderChange(FolderId folderId, Property propertyToSet)
        {
            this.folderId = folderId;
            this.propertiesToSet.Add(propertyToSet);
        }

        public FolderChange(FolderId folderId, PropertyPath propertyToDelete)
        {
            this.folderId = folderId;		
            this.propertiesToDelete.Add(propertyToDelete);
        }

        public FolderChange(FolderId folderId, Property propertyToSet, PropertyPath propertyToDelete)
        {
            this.folderId = folderId;		
            propertiesToSet.Add(propertyToSet);
            propertiesToDelete.Add(propertyToDelete);
        }

        /// <summary>
        /// A StandardFolder value is wrapped in a new StandardFolderId, so the id written out comes
        /// from StandardFolderId.ToXml rather than a plain FolderId.
        /// </summary>
        public FolderChange(StandardFolder standardFolder, Property propertyToSet)
        {
            folderId = new StandardFolderId(standardFolder);
            this.propertiesToSet.Add(propertyToSet);
        }

        public FolderChange(StandardFolder standardFolder, PropertyPath propertyToDelete)
        {
            folderId = new StandardFolderId(standardFolder);
            this.propertiesToDelete.Add(propertyToDelete);
        }

        public FolderChange(StandardFolder standardFolder, Property propertyToSet, PropertyPath propertyToDelete)
        {
            folderId = new StandardFolderId(standardFolder);
            propertiesToSet.Add(propertyToSet);
            propertiesToDelete.Add(propertyToDelete);
        }

        /// <summary>
        /// The list constructors keep the caller's list reference, so later changes the caller
        /// makes to that list show up in the output. Passing null leaves that list null, which
        /// ToString skips over.
        /// </summary>
        public FolderChange(FolderId folderId, IList<Property> propertiesToSet)
        {
            this.folderId = folderId;
            this.propertiesToSet = propertiesToSet;
        }

        public FolderChange(FolderId folderId, IList<PropertyPath> propertiesToDelete)
        {
            this.folderId = folderId;		
            this.propertiesToDelete = propertiesToDelete;
        }

        public FolderChange(FolderId folderId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
        {
            this.folderId = folderId;		
            this.propertiesToSet = propertiesToSet;
            this.propertiesToDelete = propertiesToDelete;
        }

        public FolderChange(StandardFolder standardFolder, IList<Property> propertiesToSet)
        {
            folderId = new StandardFolderId(standardFolder);
            this.propertiesToSet = propertiesToSet;
        }

        public FolderChange(StandardFolder standardFolder, IList<PropertyPath> propertiesToDelete)
        {
            folderId = new StandardFolderId(standardFolder);		
            this.propertiesToDelete = propertiesToDelete;
        }

        public FolderChange(StandardFolder standardFolder, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
        {
            folderId = new StandardFolderId(standardFolder);		
            this.propertiesToSet = propertiesToSet;
            this.propertiesToDelete = propertiesToDelete;
        }

        public override string ToString()
        {
            string xml = "<t:FolderChange>";

            // When no id is set, the element still carries its Updates block but no folder id.
            if(folderId != null)
            {
                xml = xml + folderId.ToXml();
            }

            xml = xml + "<t:Updates>";

            if(propertiesToSet != null && propertiesToSet.Count > 0)
            {
                for(int i = 0; i < propertiesToSet.Count; i++)
                {
                    if(propertiesToSet[i] != null)
                    {
                        if (propertiesToSet[i].PropertyPath != null)
                        {
                            // A set entry is written only if it has a path and either a single
                            // Value or at least one entry in Values. For example, a Property with
                            // a path, a null Value and an empty Values list adds nothing.
                            if (propertiesToSet[i].Value != null || propertiesToSet[i].Values.Count > 0)
                            {
                                xml = xml + "<t:SetFolderField>" + propertiesToSet[i].ToUpdateXmlString() + "</t:SetFolderField>";
                            }
                        }
                    }
                }
            }
            
            if(propertiesToDelete != null && propertiesToDelete.Count > 0)
            {
                for(int i = 0; i < propertiesToDelete.Count; i++)
                {
                    if(propertiesToDelete[i] != null)
                    {
                        // Delete entries need only be non-null. The path's own ToString is written
                        // as is, with no value check.
                        xml = xml + "<t:DeleteFolderField>" + propertiesToDelete[i].ToString() + "</t:DeleteFolderField>";
                    }
                }
            }
            
            if(propertiesToAppend != null && propertiesToAppend.Count > 0)
            {
                for(int i = 0; i < propertiesToAppend.Count; i++)
                {
                    // Append entries pass the same filter as set entries, folded into one
                    // condition.
                    if(propertiesToAppend[i] != null && propertiesToAppend[i].PropertyPath != null && (propertiesToAppend[i].Value != null || propertiesToAppend[i].Values.Count > 0))
                    {
                        xml = xml + "<t:AppendToFolderField>" + propertiesToAppend[i].ToUpdateXmlString() + "</t:AppendToFolderField>";
                    }
                }
            }

            // With all lists empty or null, the result is still a complete FolderChange element
            // with an empty Updates element.
            xml = xml + "</t:Updates></t:FolderChange>";          

            return xml;
        }

        /// <summary>
        /// Gets or sets the unique Id.
        /// </summary>
        public FolderId FolderId
        {
            // The setter allows null, which ToString handles by leaving out the id.
            get { return folderId;}
            set {folderId = value;}
        }

        /// <summary>
        /// The getter returns the live list, so adding to it changes the next ToString output. With
        /// no setter, the list can only be replaced through a constructor.
        /// </summary>
        public IList<Property> PropertiesToSet
        {
            get { return propertiesToSet;}
        }

        public IList<PropertyPath> PropertiesToDelete
        {
            get { return propertiesToDelete;}
        }

        /// <summary>
        /// ToString writes these after the set and delete fields, as AppendToFolderField.
        /// </summary>
        public IList<Property> PropertiesToAppend
        {
            get { return propertiesToAppend;}
        }
    }
}
