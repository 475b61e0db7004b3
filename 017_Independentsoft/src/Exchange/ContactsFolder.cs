/*
 * Holds a contacts folder that is either built from constructor arguments or read from an
 * Exchange-namespace folder element, and turns it back into Folder XML. The reader constructor
 * hands off to Parse, which walks node by node, filling inherited fields such as ids, class, name,
 * counts, rights and tags. It also decodes a set of MAPI extended properties into typed fields
 * while keeping every extended property in the list. ToXml writes only class, name, comment, the
 * hidden flag, the stored extended properties and the permission set, so ids and counts read from
 * a response are not sent back. ToString gives the display name when one is set.
 */
using System;
using System.Xml;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// The Contacts folder in a user's mailbox is the default location to store»Contact»items. The folder is of type IPF.Contact. Contact hierarchy objects are of message class of IPM.Contact. Contacts can be stored in any folder of type IPF.Contact.
	/// </summary>
    public class ContactsFolder : Folder
    {
        /// <summary>
        /// Set only by Parse from a non-empty HasRules element and false otherwise; bool.Parse
        /// accepts "true" or "false" in any case and throws FormatException on other text such as
        /// "1".
        /// </summary>
        internal bool hasRules;

		/// <summary>
        /// Initializes a new instance of the ContactsFolder class.
        /// </summary>
        public ContactsFolder() 
        {

        }

		/// <summary>
        /// Initializes a new instance of the ContactsFolder class.
        /// </summary>
        /// <param name="displayName">The display name of the contacts folder</param>
        public ContactsFolder(string displayName)
        {
			// Only the name is set here; folderClass stays null, so ToXml writes no FolderClass
			// element unless it is set later.
			this.displayName = displayName;
        }

		/// <summary>
        /// Initializes a new instance of the ContactsFolder class.
        /// </summary>
        /// <param name="displayName">The display name of the contacts folder</param>
        /// <param name="folderClass">The folder class of the folder</param>
        public ContactsFolder(string displayName, string folderClass)
        {
			this.displayName = displayName;
			this.folderClass = folderClass;
        }

        /// <summary>
        /// The reader should sit on the folder's start element; Parse consumes it up to the
        /// folder's end tag or an empty folder element, leaving the reader on that node.
        /// </summary>
        internal ContactsFolder(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Hides the base Parse rather than overriding it. Each known element is matched by both
        /// local name and the Exchange namespace, so an element with the same name in another
        /// namespace is passed over by the Read at the bottom.
        /// </summary>
        private new void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == FolderElement.FolderId && reader.NamespaceURI == Namespace.Exchange)
                    {
                        // FolderId reads the element itself; the end check below then runs on
                        // whatever node it leaves the reader on.
                        folderId = new FolderId(reader, FolderElement.FolderId);
                    }
                    else if (reader.LocalName == FolderElement.ParentFolderId && reader.NamespaceURI == Namespace.Exchange)
                    {
                        parentId = new FolderId(reader, FolderElement.ParentFolderId);
                    }
                    else if (reader.LocalName == FolderElement.FolderClass && reader.NamespaceURI == Namespace.Exchange)
                    {
                        // ReadString leaves the reader on the FolderClass end tag, which does not
                        // match the folder end check, so the loop goes on.
                        folderClass = reader.ReadString();
                    }
                    else if (reader.LocalName == FolderElement.DisplayName && reader.NamespaceURI == Namespace.Exchange)
                    {
                        displayName = reader.ReadString();
                    }
                    else if (reader.LocalName == FolderElement.ManagedFolderInformation && reader.NamespaceURI == Namespace.Exchange)
                    {
                        managedFolderInformation = new ManagedFolderInformation(reader);
                    }
                    else if (reader.LocalName == FolderElement.EffectiveRights && reader.NamespaceURI == Namespace.Exchange)
                    {
                        effectiveRights = new EffectiveRights(reader);
                    }
				    else if (reader.LocalName == FolderElement.PermissionSet && reader.NamespaceURI == Namespace.Exchange)
                    {
                        permissionSet = new PermissionSet(reader);
                    }
                    else if (reader.LocalName == FolderElement.HasRules && reader.NamespaceURI == Namespace.Exchange)
                    {
                        string text = reader.ReadString();

                        // An empty element such as <HasRules/> yields "", which leaves hasRules
                        // unchanged instead of making bool.Parse throw.
                        if (text != null && text.Length > 0)
                        {
                            hasRules = bool.Parse(text);
                        }
                    }
                    else if (reader.LocalName == FolderElement.PolicyTag && reader.NamespaceURI == Namespace.Exchange)
                    {
                        retentionTag = new RetentionTag(reader);
                    }
                    else if (reader.LocalName == FolderElement.ArchiveTag && reader.NamespaceURI == Namespace.Exchange)
                    {
                        archiveTag = new RetentionTag(reader);
                    }
                    else if (reader.LocalName == FolderElement.ItemCount && reader.NamespaceURI == Namespace.Exchange)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            // int.Parse throws on non-numeric text or a value beyond Int32, for
                            // example "42" sets totalCount to 42 while "" is skipped by the check
                            // above.
                            totalCount = int.Parse(text);
                        }
                    }
                    else if (reader.LocalName == FolderElement.UnreadCount && reader.NamespaceURI == Namespace.Exchange)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            unreadCount = int.Parse(text);
                        }
                    }
                    else if (reader.LocalName == FolderElement.ExtendedProperty && reader.NamespaceURI == Namespace.Exchange)
                    {
                        // Only properties addressed by a PropertyTag are decoded, and both tag and
                        // type must match, so a known tag with a different type is kept only in
                        // the list.
                        ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                        if (extendedProperty.PropertyPath is PropertyTag)
                        {
                            PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                            if (propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
                            {
                                if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                                {
                                    // Both this and the UnreadCount element write unreadCount, so
                                    // whichever appears later in the response wins.
                                    unreadCount = int.Parse(extendedProperty.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
                                // The raw string value is stored as is, with no length or null
                                // check, as for entryId and searchKey.
                                comment = extendedProperty.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                            {
                                entryId = extendedProperty.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
                            {
                                creationTime = Util.ParseDateTime(extendedProperty.Value);
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
                            {
                                lastModifiedTime = Util.ParseDateTime(extendedProperty.Value);
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
                            {
                                if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                                {
                                    // Parsed as long, so sizes beyond Int32 are kept; an empty
                                    // value leaves size unchanged.
                                    size = long.Parse(extendedProperty.Value);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                            {
                                if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                                {
                                    // As with the other flags, only non-empty values are parsed,
                                    // and text other than "true" or "false" throws
                                    // FormatException.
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

                        // Every extended property is appended, including those decoded into fields
                        // above, so ToXml sends them back in the order they were read.
                        extendedPropertyList.Add(extendedProperty);
                    }
                }

                // The loop stops only on the Exchange-namespace Folder or ContactsFolder end tag or
                // an empty such element. This check runs before Read, so an empty <Folder/> ends at once. Input
                // that never reaches such a node would keep reading past the folder.
                if ((reader.LocalName == MessageElement.Folder || reader.LocalName == "ContactsFolder") && reader.NamespaceURI == Namespace.Exchange && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Read moves one node forward and steps into child elements as well, which is how
                // nested known elements are reached.
                reader.Read();
            }
        }

        /// <summary>
        /// Built by string concatenation in a fixed order: FolderClass, DisplayName, Comment,
        /// hidden flag, extended properties, permission set. With only a display name set, the
        /// output is a Folder element that holds just DisplayName.
        /// </summary>
        internal override string ToXml()
        {
            string xml = "";
            // The namespace is declared as the default, so the unprefixed child elements below
            // belong to it.
            xml += "<Folder xmlns=\"" + Namespace.Exchange + "\">";

            if (folderClass != null)
            {
                xml += "<FolderClass>" + Util.EscapeXml(folderClass) + "</FolderClass>";
            }

            if (displayName != null)
            {
                xml += "<DisplayName>" + Util.EscapeXml(displayName) + "</DisplayName>";
            }

            if (comment != null)
            {
                xml += "<Comment>" + Util.EscapeXml(comment) + "</Comment>";
            }

            // A true hidden flag is written here. A false one is written only in place of a
            // PR_ATTR_HIDDEN read from the server.
            if (isHidden == true)
            {
                ExtendedProperty hiddenProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, true);
                xml += hiddenProperty.ToString();
            }

            // Extended properties are written in the order they were added. A PR_ATTR_HIDDEN in
            // the list is replaced by the current IsHidden value, so it is never sent twice.
            for (int i = 0; i < extendedPropertyList.Count; i++)
            {
                ExtendedProperty listProperty = extendedPropertyList[i];

                if (listProperty.PropertyPath is PropertyTag && ((PropertyTag)listProperty.PropertyPath).Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && ((PropertyTag)listProperty.PropertyPath).Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                {
                    // Example: isHidden true with a stored hidden property gives one true value,
                    // written above, and the stored entry is dropped here; isHidden false gives
                    // one false value, written in the stored entry's place.
                    if (!isHidden)
                    {
                        xml += new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, false).ToString();
                    }

                    continue;
                }

                // Every other stored property is written through its own ToString, unchanged from
                // when it was read or added.
                xml += listProperty.ToString();
            }

            if (permissionSet != null)
            {
                // Written last, after the extended properties, and left out entirely when no
                // permission set was read or assigned.
                xml += permissionSet.ToString();
            }

            xml += "</Folder>";
            return xml;
        }

		/// <summary>
		/// Returns display name of the folder
		/// </summary>
		/// <returns>A String that contains display name</returns> 
        public override string ToString()
        {
            // An empty display name is returned as the empty string; only null falls through.
            if (displayName != null)
            {
                return displayName;
            }

            // Without a display name, the text comes from the base implementation.
            return base.ToString();
        }
    }
}
