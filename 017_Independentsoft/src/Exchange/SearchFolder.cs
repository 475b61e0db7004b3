/*
 * Models a search folder that callers can build from a display name, folder class and search
 * parameters, or that is read from the server's XML, and turns it back into request XML. The
 * XmlTextReader constructor hands the reader to ParseElements, which copies typed elements and
 * recognized MAPI extended properties into fields inherited from Folder and keeps every extended
 * property in a list. ToXml later writes folder class, display name, search parameters, comment,
 * the hidden flag, the kept extended properties and the permission set, in that order, inside a
 * t:SearchFolder element. Parsing never sets the search parameters; only constructors and the
 * Parameters setter do.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a search folder.
    /// </summary>
    public class SearchFolder : Folder
    {
        /// <summary>
        /// Filled only from the UserCount element during parsing, and stays 0 when that element is
        /// missing or empty.
        /// </summary>
        internal int userSetReceiveFolderCount;
        /// <summary>
        /// Filled only from the SensitivitySearch element, and keeps its default when that element
        /// is absent or empty.
        /// </summary>
        internal Independentsoft.Exchange.Sensitivity sensitivity;

        /// <summary>
        /// Written out by ToXml but never read from server XML, so a parsed folder has null
        /// parameters until a caller assigns them.
        /// </summary>
        private SearchFolderParameters parameters;

        /// <summary>
        /// Creates new instance of SearchFolder class.
        /// </summary>
        public SearchFolder()
            : base()
        {
        }

        /// <summary>
        /// Creates new instance of SearchFolder class with specified display name.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        public SearchFolder(string displayName)
            : base()
        {
            // Sets the display name field inherited from Folder; with no parameters, ToXml writes
            // no search parameters element.
            this.displayName = displayName;
        }

        /// <summary>
        /// Creates new instance of SearchFolder class with specified search folder parameters.
        /// </summary>
        /// <param name="parameters">The search folder parameters.</param>
        public SearchFolder(SearchFolderParameters parameters)
            : base()
        {
            // With no display name, ToString falls back to the base Folder text until a name is
            // set.
            this.parameters = parameters;
        }

        /// <summary>
        /// Creates new instance of SearchFolder class with specified display name and search folder parameters.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="parameters">The search folder parameters.</param>
        public SearchFolder(string displayName, SearchFolderParameters parameters)
            : base()
        {
            this.displayName = displayName;
            this.parameters = parameters;
        }

        /// <summary>
        /// Creates new instance of SearchFolder class with specified display name and folder class.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="folderClass">The folder class.</param>
        public SearchFolder(string displayName, string folderClass)
            : base()
        {
            this.displayName = displayName;
            // Parameters stay null here, so ToXml writes only the folder class and display name
            // plus any hidden flag, comment or permissions.
            this.folderClass = folderClass;
        }

        /// <summary>
        /// Used for server responses: the whole SearchFolder element is read here, so the reader
        /// ends on its closing tag, or on the element itself when it is empty.
        /// </summary>
        internal SearchFolder(XmlTextReader reader)
            : base()
        {
            ParseElements(reader);
        }

        /// <summary>
        /// Reads the server's folder XML from the current reader position up to the end of the
        /// SearchFolder element, filling inherited fields along the way. Elements from other namespaces
        /// and unknown local names are skipped by the trailing Read.
        /// </summary>
        private void ParseElements(XmlTextReader reader)
        {
            while (true)
            {
                // Elements from any other namespace fall through to the end check and the trailing
                // Read without changing a field.
                if (reader.IsStartElement() && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    if (reader.LocalName == Constants.FolderId)
                    {
                        // FolderId reads its own element from the shared reader, which is why it
                        // is given the element name it must stop at.
                        folderId = new FolderId(reader, Constants.FolderId);
                    }
                    else if (reader.LocalName == Constants.ParentFolderId)
                    {
                        parentId = new FolderId(reader, Constants.ParentFolderId);
                    }
                    else if (reader.LocalName == Constants.FolderClass)
                    {
                        folderClass = reader.ReadString();
                    }
                    else if (reader.LocalName == Constants.DisplayName)
                    {
                        displayName = reader.ReadString();
                    }
                    else if (reader.LocalName == Constants.ManagedFolderInformation)
                    {
                        managedFolderInformation = new ManagedFolderInformation(reader);
                    }
                    else if (reader.LocalName == Constants.EffectiveRights)
                    {
                        effectiveRights = new EffectiveRights(reader);
                    }
                    else if (reader.LocalName == Constants.PermissionSet)
                    {
                        permissionSet = new PermissionSet(reader);
                    }
                    else if (reader.LocalName == Constants.SensitivitySearch)
                    {
                        // ReadString takes the element's text, and the empty check keeps an empty
                        // element from reaching the enum parser.
                        string sensetivity = reader.ReadString();

                        if (sensetivity != null && sensetivity.Length > 0)
                        {
                            sensitivity = EnumConverter.ParseSensitivity(sensetivity);
                        }
                    }
                    else if (reader.LocalName == Constants.Policy)
                    {
                        retentionTag = new RetentionTag(reader);
                    }
                    else if (reader.LocalName == Constants.ArchivePolicy)
                    {
                        archiveTag = new RetentionTag(reader);
                    }
                    else if (reader.LocalName == Constants.UserCount)
                    {
                        string userSetReceiveFolderCountText = reader.ReadString();

                        if (userSetReceiveFolderCountText != null && userSetReceiveFolderCountText.Length > 0)
                        {
                            // Int32.Parse throws on text that is not an integer or lies outside
                            // the int range, such as "3000000000", and that exception ends the
                            // parse.
                            userSetReceiveFolderCount = Int32.Parse(userSetReceiveFolderCountText);
                        }
                    }
                    else if (reader.LocalName == Constants.FolderSizeSearch)
                    {
                        string folderSizeString = reader.ReadString();

                        if (folderSizeString != null && folderSizeString.Length > 0)
                        {
                            // Both this element and PR_MESSAGE_SIZE_EXTENDED write to size, so
                            // whichever comes later in the XML sets the final value.
                            size = Int32.Parse(folderSizeString);
                        }
                    }
                    else if (reader.LocalName == Constants.ExtendedProperty)
                    {
                        ExtendedProperty extendedPropertyElement = new ExtendedProperty(reader);

                        // Only properties addressed by a MAPI property tag are mapped to fields;
                        // other property paths are only stored in the list.
                        if (extendedPropertyElement.PropertyPath is PropertyTag)
                        {
                            PropertyTag propertyTag = (PropertyTag)extendedPropertyElement.PropertyPath;

                            // A match needs both the tag and the type to be equal, so a property
                            // with the same tag but another type is stored and not mapped.
                            if (propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
                            {
                                if (extendedPropertyElement.Value != null && extendedPropertyElement.Value.Length > 0)
                                {
                                    // Unread count is filled only through this extended property
                                    // and is left unchanged when the value is empty.
                                    unreadCount = Int32.Parse(extendedPropertyElement.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
                                comment = extendedPropertyElement.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                            {
                                entryId = extendedPropertyElement.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
                            {
                                // Creation and modification times come only from these extended
                                // properties; an empty value goes straight to Util.ParseDateTime.
                                creationTime = Util.ParseDateTime(extendedPropertyElement.Value);
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
                            {
                                lastModifiedTime = Util.ParseDateTime(extendedPropertyElement.Value);
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
                            {
                                if (extendedPropertyElement.Value != null && extendedPropertyElement.Value.Length > 0)
                                {
                                    // Unlike the FolderSizeSearch element, this value is parsed as
                                    // a 64-bit number, so "5000000000" is accepted here.
                                    size = Int64.Parse(extendedPropertyElement.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                            {
                                if (extendedPropertyElement.Value != null && extendedPropertyElement.Value.Length > 0)
                                {
                                    // Boolean.Parse accepts "true" or "false" in any letter case
                                    // and throws on other text such as "1".
                                    isHidden = Boolean.Parse(extendedPropertyElement.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
                            {
                                if (extendedPropertyElement.Value != null && extendedPropertyElement.Value.Length > 0)
                                {
                                    isReadOnly = Boolean.Parse(extendedPropertyElement.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
                            {
                                if (extendedPropertyElement.Value != null && extendedPropertyElement.Value.Length > 0)
                                {
                                    isSystem = Boolean.Parse(extendedPropertyElement.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && propertyTag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
                            {
                                if (extendedPropertyElement.Value != null && extendedPropertyElement.Value.Length > 0)
                                {
                                    hasSubFolders = Boolean.Parse(extendedPropertyElement.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                            {
                                searchKey = extendedPropertyElement.Value;
                            }
                        }

                        // Each parsed extended property is kept, mapped or not, so ToXml sends it
                        // back with the folder.
                        extendedPropertyList.Add(extendedPropertyElement);
                    }
                }

                // Stops on the closing SearchFolder element. This check runs after the element handlers,
                // so each handler must leave the reader where a following Read moves forward and
                // doesn't skip past the closing tag.
                if (reader.LocalName == Constants.SearchFolder && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // An empty SearchFolder element has no closing tag, so returning here stops the loop
                    // from reading past it into the next sibling.
                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                // Advances one node per pass; the loop has no other exit than the two checks above
                // or an exception from a handler or the reader.
                reader.Read();
            }
        }

        internal override string ToXml()
        {
            // The element names use the t: prefix for the types namespace, matching the namespace
            // that ParseElements accepts.
            string xml = "<t:" + Constants.SearchFolder + ">";

            // A null field leaves out the whole element, while an empty string still produces an
            // empty element.
            if (folderClass != null)
            {
                xml += "<t:FolderClass>" + Util.EscapeXml(folderClass) + "</t:FolderClass>";
            }

            if (displayName != null)
            {
                xml += "<t:DisplayName>" + Util.EscapeXml(displayName) + "</t:DisplayName>";
            }

            if (parameters != null)
            {
                // The parameters text is inserted as SearchFolderParameters.ToString returns it,
                // between the display name and the comment.
                xml += parameters.ToString();
            }

            if (comment != null)
            {
                // Comment may come from PR_COMMENT during parsing, so a parsed folder sends its
                // comment back unchanged.
                xml += "<t:Comment>" + Util.EscapeXml(comment) + "</t:Comment>";
            }

            // A hidden flag is sent as the hidden MAPI extended property. A false value is
            // written only in place of a PR_ATTR_HIDDEN read from the server.
            if (isHidden == true)
            {
                // For example, with isHidden true and a parsed PR_ATTR_HIDDEN in the list, this
                // writes the property once and the loop below skips the parsed copy.
                ExtendedProperty hiddenProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, true);
                xml += hiddenProperty.ToString();
            }

            // Parsed extended properties are sent back as they are, except a PR_ATTR_HIDDEN, which
            // is replaced by the current IsHidden value so it never appears twice in the request.
            for (int i = 0; i < extendedPropertyList.Count; i++)
            {
                ExtendedProperty listProperty = extendedPropertyList[i];

                if (listProperty.PropertyPath is PropertyTag && ((PropertyTag)listProperty.PropertyPath).Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && ((PropertyTag)listProperty.PropertyPath).Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                {
                    if (!isHidden)
                    {
                        // For example, a folder parsed with PR_ATTR_HIDDEN "true" and then set to
                        // not hidden sends the property once with false, so the change reaches the
                        // server.
                        xml += new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, false).ToString();
                    }

                    continue;
                }

                // All other properties, including ones already mapped to fields such as
                // PR_COMMENT, are written as parsed, so a caller's change to those fields is not
                // reflected in them.
                xml += listProperty.ToString();
            }

            if (permissionSet != null)
            {
                // Permissions come last, after all extended properties.
                xml += permissionSet.ToString();
            }

            xml += "</t:" + Constants.SearchFolder + ">";

            return xml;
        }

        /// <summary>
        /// Returns String that represents current SearchFolder.
        /// </summary>
        public override string ToString()
        {
            // The display name is returned as it is, so an empty string is still returned rather
            // than the base text.
            if (displayName != null)
            {
                return displayName;
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Search folder parameters.
        /// </summary>
        public SearchFolderParameters Parameters
        {
            get
            {
                return parameters;
            }
            // Setting null removes the search parameters element from later ToXml output.
            set
            {
                parameters = value;
            }
        }
    }
}
