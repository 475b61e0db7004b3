/*
 * Models a search folder: a folder that carries search criteria on top of the fields it inherits
 * from Folder. The internal reader constructor walks one SearchFolder element of a server response
 * and fills those inherited fields, decoding known MAPI extended properties into typed values.
 * GetUpdate goes the other way and concatenates XML update fragments for every field that has been
 * set. The criteria can come only from the public constructors or the Parameters property, since
 * the reader constructor never assigns them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a search folder contained within a mailbox.
    /// </summary>
    public class SearchFolder : Folder
    {
        /// <summary>
        /// Search criteria for the folder; null unless supplied by a constructor or the Parameters
        /// setter, and GetUpdate writes it only when non-null.
        /// </summary>
        private SearchFolderParameters parameters;

        /// <summary>
        /// Specifies a new instance of the SearchFolder class.
        /// </summary>
        public SearchFolder()
        {
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolder class.
        /// </summary>
        /// <param name="displayName">Specifies the display name of the folder.</param>
        public SearchFolder(String displayName)
        {
            // Only the inherited display name is set here; parameters stays null, so an update
            // built from this instance carries no criteria.
            this.displayName = displayName;
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolder class.
        /// </summary>
        /// <param name="parameters">Specifies the search criteria.</param>
        public SearchFolder(SearchFolderParameters parameters)
        {
            this.parameters = parameters;
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolder class.
        /// </summary>
        /// <param name="displayName">Specifies the display name of the folder.</param>
        /// <param name="parameters">Specifies the search criteria.</param>
        public SearchFolder(String displayName, SearchFolderParameters parameters)
        {
            this.displayName = displayName;
            this.parameters = parameters;
        }

        /// <summary>
        /// Specifies a new instance of the SearchFolder class.
        /// </summary>
        /// <param name="displayName">Specifies the display name of the folder.</param>
        /// <param name="folderClass">Specifies the folder class of the folder.</param>
        public SearchFolder(String displayName, String folderClass)
        {
            this.displayName = displayName;
            this.folderClass = folderClass;
        }

        /// <summary>
        /// The reader may start at or before the SearchFolder start tag. Each pass checks the
        /// current node against the known child elements and hands matches to a sub-parser or
        /// ReadString. Unrecognised nodes are passed over by the Read at the bottom. The loop ends
        /// only on the SearchFolder end tag or an empty SearchFolder element, so a truncated stream
        /// keeps reading until the reader fails.
        /// </summary>
        internal SearchFolder(XmlTextReader reader)
        {
            while (true)
            {
                // A match needs both the local name and the types namespace, so an element with
                // the same name in another namespace falls through and is skipped.
                if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    // The element name is passed in because the same FolderId parser also reads
                    // ParentFolderId below.
                    folderId = new FolderId(reader, "FolderId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    parentFolderId = new FolderId(reader, "ParentFolderId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "FolderClass" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    // ReadString leaves the reader on the element's end tag, so the Read at the
                    // bottom of the loop moves past it.
                    folderClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    managedFolderInformation = new ManagedFolderInformation(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "PermissionSet" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    permissionSet = new PermissionSet(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    String value = reader.ReadString();

                    // An empty PolicyTag element leaves policyTag at its current value instead of
                    // passing an empty string to the enum parser.
                    if (value != null && value.Length > 0)
                    {
                        policyTag = EnumConverter.ParsePolicyTag(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReplyTime" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    replyTime = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "RetentionPeriod" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    String value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // int.Parse throws a FormatException on non-numeric text; only empty text
                        // is skipped, so "abc" aborts the whole folder parse.
                        retentionPeriod = int.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "RetentionFlags" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    String value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        retentionFlags = int.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    // Only properties addressed by a MAPI tag are decoded into typed fields;
                    // properties identified some other way go straight into the list.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // Both the tag number and the property type must match, so the same tag
                        // sent with a different type is not decoded here.
                        if (propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // For example, a PR_CONTENT_UNREAD value of "7" sets unreadCount
                                // to 7, while an empty value leaves it unchanged.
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
                            // Unlike the numeric and boolean cases, the value goes to
                            // ParseDateTime without an empty-string check.
                            creationTime = DotNetConverter.ParseDateTime(extendedProperty.Value);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
                        {
                            lastModificationTime = DotNetConverter.ParseDateTime(extendedProperty.Value);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // The extended size is parsed as long, so sizes above int.MaxValue
                                // are kept.
                                size = long.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // bool.Parse accepts "true" or "false" in any letter case and
                                // throws on anything else, including "1".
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
                                hasSubfolders = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                    }

                    // Every extended property is added to the list, whether or not it was decoded
                    // above, so a decoded value is held both as a typed field and as a list entry.
                    extendedProperties.Add(extendedProperty);
                }

                // This runs after the dispatch on every pass, including the first one on the
                // SearchFolder start tag itself. An empty element such as <t:SearchFolder/> has no
                // end tag, so without the IsEmptyElement break the loop would read on into the
                // following content.
                if (reader.LocalName == "SearchFolder" && reader.NamespaceURI == Property.TYPE_NAMESPACE)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            } 
        }

        /// <summary>
        /// Returns an empty string when no tracked field is set. Fragments are appended in a fixed
        /// order: FolderClass, DisplayName, parameters, comment, hidden flag, each extended
        /// property, then the permission set. For example, with only displayName "Q1" set, the
        /// result is a single SetFolderField fragment for folder:DisplayName holding Q1.
        /// </summary>
        internal override String GetUpdate()
        {
            String update = "";

            if (folderClass != null)
            {
                // EncodeXml is applied to the class name before it is embedded as element text,
                // because the fragment is built by string concatenation.
                update = update + "<t:SetFolderField><t:FieldURI FieldURI=\"folder:FolderClass\" /><t:Folder><t:FolderClass>" + DotNetConverter.EncodeXml(folderClass) + "</t:FolderClass></t:Folder></t:SetFolderField>";
            }

            if (displayName != null)
            {
                update = update + "<t:SetFolderField><t:FieldURI FieldURI=\"folder:DisplayName\" /><t:Folder><t:DisplayName>" + DotNetConverter.EncodeXml(displayName) + "</t:DisplayName></t:Folder></t:SetFolderField>";
            }

            if (parameters != null)
            {
                // The criteria object supplies its own XML through ToString, and that text is
                // inserted unchanged.
                update += parameters.ToString();
            }

            if (comment != null)
            {
                // The comment is written as a PR_COMMENT extended property rather than as a folder
                // field.
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                update += commentProperty.ToString();
            }

            // Only a true hidden flag is written, so false produces no PR_ATTR_HIDDEN fragment.
            if (isHidden)
            {
                ExtendedProperty hidden = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, isHidden);
                update += hidden.ToString();
            }

            for (int i = 0; i < extendedProperties.Count; i++)
            {
                // Entries are written in list order; after reader construction the list holds
                // every extended property received, including those decoded into typed fields.
                update += extendedProperties[i].ToString();
            }

            if (permissionSet != null)
            {
                update += permissionSet.ToString();
            }

            return update;
        }

        /// <summary>
        /// Retrieves the display name of the folder.
        /// </summary>
        public override String ToString()
        {
            // Falls back to the base representation when no display name is set, so ToString never
            // returns a null display name.
            if (displayName != null)
            {
                return displayName;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets or sets the search criteria.
        /// </summary>
        public SearchFolderParameters Parameters
        {
            get
            {
                return parameters;
            }

            set
            {
                // Assigning null removes the criteria from any later GetUpdate output.
                parameters = value;
            }
        }
    }
}
