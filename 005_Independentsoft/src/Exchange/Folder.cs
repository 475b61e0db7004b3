using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a Folder within a mailbox.
    /// </summary>
    public class Folder
    {
        internal FolderId folderId;
        internal FolderId parentId;
        internal string folderClass;
        internal string displayName;
        /// <summary>
        /// StandardFolder.None marks a folder that is not a well-known folder. It is replaced only
        /// when the response carries a non-empty DistinguishedFolderId.
        /// </summary>
        internal StandardFolder standardFolder = StandardFolder.None;
        internal ManagedFolderInformation managedFolderInformation;
        internal EffectiveRights effectiveRights;
        internal PermissionSet permissionSet;
        /// <summary>
        /// The list is created up front so that parsing and ToXml can add to it and iterate it
        /// without null checks.
        /// </summary>
        internal ExtendedPropertyList extendedPropertyList = new ExtendedPropertyList();
        internal RetentionTag retentionTag;
        internal RetentionTag archiveTag;
        internal int totalCount;
        internal int childFolderCount;
        internal int unreadCount;
        internal string comment;
        internal string entryId;
        internal DateTime creationTime;
        internal DateTime lastModifiedTime;
        internal long size;
        internal bool isHidden;
        internal bool isReadOnly;
        internal bool isSystem;
        internal bool hasSubFolders;
        internal string searchKey;

        /// <summary>
        /// Initializes a new instance of the Folder class.
        /// </summary>
        public Folder()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Folder class with the specified display name.
        /// </summary>
        /// <param name="displayName">The Folder's display name</param>
        public Folder(string displayName)
        {
            this.displayName = displayName;
        }
        
        /// <summary>
        /// Initializes a new instance of the Folder class with the specified display name and folder class.
        /// </summary>
        /// <param name="displayName">The Folder's display name</param>
        /// <param name="folderClass">The Folder's class</param>
        public Folder(string displayName, string folderClass)
        {
            this.displayName = displayName;
            this.folderClass = folderClass;
        }

        internal Folder(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader node by node until the closing Folder element, or an empty Folder
        /// element, is reached. Each recognised child element is consumed by its own constructor or
        /// ReadString. Unknown elements are skipped by the Read at the bottom of the loop. The
        /// reader is left positioned on the Folder end tag, so the caller continues from there.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Tags.FolderIdTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    folderId = new FolderId(reader, Tags.FolderIdTag);
                }
                else if(reader.IsStartElement() && reader.LocalName == Tags.ParentFolderIdTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    parentId = new FolderId(reader,Tags.ParentFolderIdTag);
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.FolderClassTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    folderClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.DisplayNameTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.ManagedFolderInformationTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    managedFolderInformation = new ManagedFolderInformation(reader);
                } 
                else if (reader.IsStartElement() && reader.LocalName == Tags.EffectiveRightsTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
				else if (reader.IsStartElement() && reader.LocalName == Tags.PermissionSetTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
					permissionSet = new PermissionSet(reader);
				}
                else if (reader.IsStartElement() && reader.LocalName == Tags.DistinguishedFolderIdTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    // An empty DistinguishedFolderId leaves standardFolder at its default of
                    // StandardFolder.None.
                    string value = reader.ReadString();

					if (value != null && value.Length > 0)
                    {
						standardFolder = ExchangeEnumStrings.ParseStandardFolder(value);
					}
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.PolicyTagTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.ArchiveTagTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.TotalCountTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    string value = reader.ReadString();

                    // A missing or empty count leaves the field at 0, so 0 can mean either an
                    // empty folder or a count the server did not return.
                    if (value != null && value.Length > 0)
                    {
                        totalCount = int.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.ChildFolderCountTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        childFolderCount = int.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Tags.ExtendedPropertyTag && reader.NamespaceURI == Tags.TypesNamespace)
                {
                    // Every extended property is kept in extendedPropertyList, whether or not it
                    // also fills one of the typed fields below. A folder read from a response and
                    // then serialised by ToXml therefore writes those properties back out.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Only properties addressed by a MAPI property tag are mapped to fields. Both
                    // the tag and the type must match the known property, so the same tag with a
                    // different type is left only in the list.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        if (propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
                        {
                            // An empty or null value leaves unreadCount at 0. A non-numeric value
                            // makes int.Parse throw, which ends parsing of the whole folder.
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                unreadCount = int.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
                        {
                            // The date is passed to Encoder.ParseDateTime with no empty check,
                            // unlike the numeric and boolean properties.
                            creationTime = Util.ParseDateTime(extendedProperty.Value);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
                        {
                            lastModifiedTime = Util.ParseDateTime(extendedProperty.Value);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
                        {
                            // The size is parsed as a long because a folder's storage size can
                            // exceed the int range. For example, 3000000000 bytes fits in a long
                            // but not in an int.
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                size = long.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                        {
                            // bool.Parse accepts only "True" or "False", in any letter case, with
                            // surrounding whitespace. Any other text, such as "1", throws.
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isHidden = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isReadOnly = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isSystem = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && propertyTag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                hasSubFolders = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                    }

                    extendedPropertyList.Add(extendedProperty);
                }

                // This end check runs after the element handlers on every pass. That way an empty
                // Folder element, or the end tag a handler leaves the reader on, stops the loop
                // without an extra Read. Without it, Read would move past the folder into the
                // caller's content.
                if (reader.LocalName == Tags.FolderTag && reader.NamespaceURI == Tags.TypesNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                } 
                else if (reader.LocalName == Tags.FolderTag && reader.NamespaceURI == Tags.TypesNamespace && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds the request body for a folder. Only the fields a caller can set are written, and
        /// the element order is fixed: class, name, comment, the hidden flag, extended properties,
        /// then permissions. Read-only values such as the counts, the ids and the times are never
        /// sent.
        /// </summary>
        internal virtual string ToXml()
        {
            // The "t:" prefix assumes the surrounding request binds it to the types namespace.
            string xml = "<t:Folder>";

            // A null field is omitted from the output entirely, rather than written as an empty
            // element.
            if (folderClass != null)
            {
                xml += "<t:" + Tags.FolderClassTag + ">" + Util.EscapeXml(folderClass) + "</t:" + Tags.FolderClassTag + ">";
            }          

            if (displayName != null)
            {
                xml += "<t:" + Tags.DisplayNameTag + ">" + Util.EscapeXml(displayName) + "</t:" + Tags.DisplayNameTag + ">";
            }

            if (comment != null)
            {
                xml += "<t:" + Tags.CommentTag + ">" + Util.EscapeXml(comment) + "</t:" + Tags.CommentTag + ">";
            }

            // The hidden flag is sent as the PR_ATTR_HIDDEN extended property when it is true. When
            // it is false, it is written only in place of a PR_ATTR_HIDDEN read from the server.
            if(isHidden)
            {
                ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN,true);
                xml += extendedProperty.ToString();
            }

            // Properties read from the server are written back as well. A PR_ATTR_HIDDEN in the
            // list is replaced by the current IsHidden value, so it is never emitted twice.
            for (int i = 0; i < extendedPropertyList.Count; i++)
            {
                ExtendedProperty listProperty = (ExtendedProperty)extendedPropertyList[i];

                if (listProperty.PropertyPath is PropertyTag && ((PropertyTag)listProperty.PropertyPath).Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && ((PropertyTag)listProperty.PropertyPath).Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                {
                    if (!isHidden)
                    {
                        xml += new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, false).ToString();
                    }

                    continue;
                }

                xml += listProperty.ToString();
            }

            if (permissionSet != null)
            {
                xml += permissionSet.ToString();
            }

            xml += "</t:Folder>";

            return xml;
        }

        /// <summary>
        /// Returns a String that represents the current Folder.
        /// </summary>
        /// <returns>A String that represents the current Folder.</returns>
        public override string ToString()
        {
            // Returns the display name when one is set, so lists of folders show readable names.
            // Otherwise it falls back to the type name from object.ToString.
            if (displayName != null)
            {
                return displayName;
            }

            return base.ToString();
        }

        /// <summary>
        /// Represents the unique identifier of the Folder. 
        /// </summary>
        public FolderId FolderId
        {
            get { return folderId; }
        }

        /// <summary>
        /// Represents the unique identifier of the parent folder. 
        /// </summary>
        public FolderId ParentId
        {
            get { return parentId; }
        }

        /// <summary>
        /// Represents the Folder's class. 
        /// </summary>
        public string FolderClass
        {
            get { return folderClass; }
            set { folderClass = value; }
        }

        /// <summary>
        /// Represents the Folder's display name.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// Represents managed folder information about the folder.
        /// </summary>
        public ManagedFolderInformation ManagedFolderInformation
        {
            get { return managedFolderInformation; }
        }

        /// <summary>
        /// Represents the effective rights the authenticated user has to the folder.
        /// </summary>
        public EffectiveRights EffectiveRights
        {
            get { return effectiveRights; }
        }

        /// <summary>
        /// Represents access control information about the folder.
        /// </summary>
        public PermissionSet PermissionSet
        {
            get { return permissionSet; }
            set { permissionSet = value; }
        }

        /// <summary>
        /// A well-known Folder.
        /// </summary>
        public StandardFolder StandardFolder
        {
            get { return standardFolder; }
        }

        /// <summary>
        /// Represents the retention tag applied to the folder.
        /// </summary>
        public RetentionTag RetentionTag
        {
            get { return retentionTag; }
        }

        /// <summary>
        /// Represents the archive tag applied to the folder.
        /// </summary>
        public RetentionTag ArchiveTag
        {
            get { return archiveTag; }
        }

        /// <summary>
        /// Gets the number of items in the Folder.
        /// </summary>
        public int TotalCount
        {
            get { return totalCount; }
        }

        /// <summary>
        /// Gets the number of sub-Folders defined in the Folder. 
        /// </summary>
        public int ChildFolderCount
        {
            get { return childFolderCount; }
        }

        /// <summary>
        /// Gets the number of unread items in the Folder.
        /// </summary>
        public int UnreadCount
        {
            get { return unreadCount; }
        }

        /// <summary>
        /// Represents the Folder's comment.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Gets the entry identifier of the Folder. 
        /// </summary>
        public string EntryId
        {
            get { return entryId; }
        }

        /// <summary>
        /// Gets the creation time of the Folder. 
        /// </summary>
        public DateTime CreationTime
        {
            get { return creationTime; }
        }

        /// <summary>
        /// Gets the last modified time of the Folder.  
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        /// <summary>
        /// The storage size of the Folder. 
        /// </summary>
        public long Size
        {
            get { return size; }
        }

        /// <summary>
        /// A value that indicates the folder is hidden.
        /// </summary>
        public bool IsHidden
        {
            get { return isHidden; }
            set { this.isHidden = value; }
        }

        /// <summary>
        /// A value that indicates the folder is a read-only folder.
        /// </summary>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        /// <summary>
        /// A value that indicates the folder is a system folder.
        /// </summary>
        public bool IsSystem
        {
            get { return isSystem; }
        }

        /// <summary>
        /// A value that indicates the folder has sub-folders.
        /// </summary>
        public bool HasSubFolders
        {
            get { return hasSubFolders; }
        }

        /// <summary>
        /// Gets the search key of the Folder.
        /// </summary>
        public string SearchKey
        {
            get { return searchKey; }
        }

        /// <summary>
        /// A collection of extended properties.
        /// </summary>
        public ExtendedPropertyList ExtendedProperties
        {
            get { return extendedPropertyList; }
        }
    }
}
