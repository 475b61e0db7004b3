/*
 * Represents a tasks folder, reusing the fields it inherits from Folder for both reading and
 * writing. The public constructors set only the display name and optionally the folder class, for
 * folders being created. The internal constructor parses a Folder element from a response: named
 * child elements fill the matching fields. Each ExtendedProperty is kept in the list, and those
 * addressed by a known MAPI property tag also set a typed field such as the unread count or the
 * hidden flag. GetWriteContent turns the settable fields back into an XML fragment for requests,
 * and ToString prefers the display name.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Provides access to a tasks folder.
    /// </summary>
    public class TasksFolder : Folder
    {
        /// <summary>
        /// Initializes a new TasksFolder instance.
        /// </summary>
        public TasksFolder()
        {
        }

		/// <summary>
        /// Initializes a new TasksFolder instance.
        /// </summary>
        public TasksFolder(string displayName)
        {
            // Only the display name is set; other inherited fields keep their Folder defaults.
            this.displayName = displayName;
        }

		/// <summary>
        /// Initializes a new TasksFolder instance.
        /// </summary>
        public TasksFolder(string displayName, string folderClass)
        {
            this.displayName = displayName;
            this.folderClass = folderClass;
        }

        internal TasksFolder(XmlTextReader reader)
        {
            ParseResponse(reader);
        }

        /// <summary>
        /// Same loop shape as the other parsers: check the current node, stop on the end of the
        /// Folder element (end tag or self-closing), else advance one node. Parsing therefore ends
        /// on Folder, not on a tasks-specific element name.
        /// </summary>
        private void ParseResponse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The element name is passed in because the same FolderId constructor also
                    // reads ParentFolderId.
                    folderId = new FolderId(reader, "FolderId");
                }

                else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    parentFolderId = new FolderId(reader, "ParentFolderId");
                }

                else if (reader.IsStartElement() && reader.LocalName == "FolderClass" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    folderClass = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    displayName = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    managedFolderInformation = new ManagedFolderInformation(reader);
                }

                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }

                else if (reader.IsStartElement() && reader.LocalName == "PermissionSet" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    permissionSet = new PermissionSet(reader);
                }

                else if (reader.IsStartElement() && reader.LocalName == "SharingEffectiveRights" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // An empty value leaves sharingEffectiveRights unchanged; an unknown name
                    // makes Enum.Parse throw ArgumentException.
                    string rights = reader.ReadString();

                    if (rights != null && rights.Length > 0)
                    {
                        sharingEffectiveRights = (SharingEffectiveRights)Enum.Parse(typeof(SharingEffectiveRights), rights);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    policyTag = new RetentionTag(reader);
                }

                else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    archiveTag = new RetentionTag(reader);
                }

                else if (reader.IsStartElement() && reader.LocalName == "ExpiryDate" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // ExpiryDate and RetentionPeriod are read as plain integers: "30" becomes 30,
                    // an empty element is skipped, and non-numeric text makes Int32.Parse throw
                    // FormatException.
                    string result = reader.ReadString();

                    if (result != null && result.Length > 0)
                    {
                        expiryDate = Int32.Parse(result);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "RetentionPeriod" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string result = reader.ReadString();

                    if (result != null && result.Length > 0)
                    {
                        retentionPeriod = Int32.Parse(result);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Only properties addressed by a PropertyTag are mapped to typed fields; those
                    // with any other PropertyPath are kept in the list only.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // A match needs both the tag number and the property type to equal the
                        // known tag's, so the same tag with a different type sets no field.
                        if (propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
                        {
                            // Empty or missing values leave unreadCount unchanged, since
                            // Int32.Parse would throw on them.
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                unreadCount = Int32.Parse(extendedProperty.Value);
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
                            // Creation and modification times go through DateTimeParser without
                            // the emptiness check the numeric fields use.
                            creationTime = DateTimeParser.Parse(extendedProperty.Value);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
                        {
                            lastModificationTime = DateTimeParser.Parse(extendedProperty.Value);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // Parsed as Int64, so sizes above Int32.MaxValue, such as
                                // "5000000000", still fit.
                                messageSize = Int64.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // Boolean.Parse accepts "true" or "false" in any letter case and
                                // throws FormatException for other text such as "1"; the same
                                // applies to the three flags below.
                                attrHidden = Boolean.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                attrReadOnly = Boolean.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                attrSystem = Boolean.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && propertyTag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                subfolders = Boolean.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                    }

                    // Every extended property is appended, mapped or not, so a mapped one is
                    // present both as a typed field and in the list.
                    extendedProperties.Add(extendedProperty);
                }

                if (reader.LocalName == "Folder" && reader.NamespaceURI == Constants.TypesNamespace)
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
        /// Builds the folder's child content for a request by concatenating fragments in a fixed
        /// order: folder class, display name, comment, hidden flag, extended properties, then
        /// permission set. Null fields are left out. Text values pass through Utility.EncodeXml so
        /// characters such as &lt; or &amp; cannot break the markup.
        /// </summary>
        internal override string GetWriteContent()
        {
            string str = "";

            if (folderClass != null)
            {
                str = str + "" + Utility.EncodeXml(folderClass) + "";
            }

            if (displayName != null)
            {
                str = str + "<t:DisplayName>" + Utility.EncodeXml(displayName) + "</t:DisplayName>";
            }

            if (comment != null)
            {
                str = str + "<t:Comment>" + Utility.EncodeXml(comment) + "</t:Comment>";
            }


            // Only a true flag is written, as a PR_ATTR_HIDDEN extended property; false adds
            // nothing to the fragment.
            if (attrHidden == true)
            {
                ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, true);
                str = str + extendedProperty.ToString();
            }

            // Each stored extended property is written with its own ToString, in list order.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                str = str + extendedProperties[i].ToString();
            }

            if (permissionSet != null)
            {
                str = str + permissionSet.ToString();
            }

            str = str + "";

            return str;
        }

        /// <summary>
        /// Returns a string that represents the current Folder.
        /// </summary>
        /// <returns>A string that represents the current Folder.</returns>
        public override string ToString()
        {
            // Uses the display name when set, otherwise falls back to the base implementation.
            if (displayName != null)
            {
                return displayName;
            }

            return base.ToString();
        }
    }
}
