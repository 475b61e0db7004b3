/*
 * Holds one user's access rights on a mailbox folder and converts them to and from the
 * t:Permission XML used in Exchange Web Services requests and replies. An instance is either built
 * empty and filled through the setters, or read from an XmlTextReader positioned at a Permission
 * element. Parsing walks the element's children in any order, ignores unknown children and stops
 * at the Permission end tag or at an empty Permission element. ToString writes the state back as
 * an XML fragment, leaving out false flags and actions still at None, but always writing
 * PermissionLevel.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents permissions for a mailbox folder.
    /// </summary>
    public class Permission
    {
        /// <summary>
        /// Stays null unless a UserId child is parsed or the property is set; ToString then omits
        /// the element.
        /// </summary>
        private UserId userId;
        private bool canCreateItems;
        private bool canCreateSubFolders;
        private bool isFolderOwner;
        private bool isFolderVisible;
        private bool isFolderContact;
        /// <summary>
        /// None is the default and also means "not specified": ToString writes EditItems only when
        /// this differs from None, and the same holds for deleteItems and readItems.
        /// </summary>
        private PermissionAction editItems = PermissionAction.None;
        private PermissionAction deleteItems = PermissionAction.None;
        private PermissionReadAccess readItems = PermissionReadAccess.None;
        /// <summary>
        /// Unlike the three fields above, this value is written by ToString even when it is None.
        /// </summary>
        private PermissionLevel level = PermissionLevel.None;

        /// <summary>
        /// Initialize a new object Permission.
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// The reader must be on the Permission start element or inside it; when this returns the
        /// reader sits on the Permission end tag, or on the start tag if the element was empty, so
        /// the caller continues from there.
        /// </summary>
        internal Permission(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Runs once per node: at most one child is handled per pass, then the end checks run,
            // then the reader advances.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "UserId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    userId = new UserId(reader);
                }               
                else if (reader.IsStartElement() && reader.LocalName == "CanCreateItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty or missing text value leaves the flag at false; Boolean.Parse
                    // accepts "true" or "false" in any letter case and throws FormatException for
                    // any other text.
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        canCreateItems = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CanCreateSubFolders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        canCreateSubFolders = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFolderOwner" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isFolderOwner = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFolderVisible" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isFolderVisible = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFolderContact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isFolderContact = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "EditItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // As with the flags, empty text keeps the default None instead of being passed
                    // to EnumUtil.
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        editItems = EnumUtil.ParsePermissionAction(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DeleteItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        deleteItems = EnumUtil.ParsePermissionAction(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReadItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        readItems = EnumUtil.ParsePermissionReadAccess(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "PermissionLevel" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        level = EnumUtil.ParsePermissionLevel(text);
                    }
                }

                // The end check comes after the child handlers so that the final child is
                // processed before the loop ends.
                if (reader.LocalName == "Permission" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // An empty Permission element produces no EndElement node, so this check is what
                // ends the loop in that case, leaving every field at its default.
                if (reader.LocalName == "Permission" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                // Unrecognised nodes, including unknown child elements and whitespace, are simply
                // stepped over here.
                reader.Read();
            }
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        public override string ToString()
        {
            // The fragment is built by plain string concatenation with the t: prefix; the prefix
            // must be bound to the types namespace by the enclosing request XML.
            string value = "<t:Permission>";

            if (userId != null)
            {
                value += userId.ToString();
            }

            // Flags are emitted only when true, written as "1"; a false flag is omitted, so a
            // parser of this fragment sees the element missing rather than false.
            if (canCreateItems)
            {
                value += "<t:CanCreateItems>1</t:CanCreateItems>";
            }

            if (canCreateSubFolders)
            {
                value += "<t:CanCreateSubFolders>1</t:CanCreateSubFolders>";
            }

            if (isFolderOwner)
            {
                value += "<t:IsFolderOwner>1</t:IsFolderOwner>";
            }

            if (isFolderVisible)
            {
                value += "<t:IsFolderVisible>1</t:IsFolderVisible>";
            }

            if (isFolderContact)
            {
                value += "<t:IsFolderContact>1</t:IsFolderContact>";
            }

            // For example, with editItems at None and deleteItems set, only DeleteItems appears
            // between the flags and ReadItems.
            if (editItems != PermissionAction.None)
            {
                value = value + "<t:EditItems>" + global::EnumStrings.GetPermissionAction(editItems) + "</t:EditItems>";
            }

            if (deleteItems != PermissionAction.None)
            {
                value = value + "<t:DeleteItems>" + global::EnumStrings.GetPermissionAction(deleteItems) + "</t:DeleteItems>";
            }

            if (readItems != PermissionReadAccess.None)
            {
                value = value + "<t:ReadItems>" + global::EnumStrings.GetPermissionReadAccess(readItems) + "</t:ReadItems>";
            }

            // EnumUtil.ParsePermissionLevel is given the enum value here, not text as in Parse,
            // and its result is concatenated into the element; this runs unconditionally, so a new
            // Permission still yields a PermissionLevel element for None.
            value = value + "<t:PermissionLevel>" + EnumUtil.ParsePermissionLevel(level) + "</t:PermissionLevel>";

            value += "</t:Permission>";

            return value;
        }

        /// <summary>
        /// Gets or sets the user id for permissions set.
        /// </summary>
        public UserId UserId
        {
            get
            {
                return userId;
            }
            set
            {
                // No validation; setting null simply drops the UserId element from ToString
                // output.
                userId = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of whether the specified user can create items in the specified folder.
        /// </summary>
        public bool CanCreateItems
        {
            get
            {
                return canCreateItems;
            }
            set
            {
                // Setting false removes CanCreateItems from the ToString output; it does not write
                // an explicit false.
                canCreateItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of whether the specified user can create subfolders in the specified folder.
        /// </summary>
        public bool CanCreateSubFolders
        {
            get
            {
                return canCreateSubFolders;
            }
            set
            {
                canCreateSubFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of whether the specified user is an owner of the specified folder.
        /// </summary>
        public bool IsFolderOwner
        {
            get
            {
                return isFolderOwner;
            }
            set
            {
                isFolderOwner = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of whether the specified folder is visible to the specified user.
        /// </summary>
        public bool IsFolderVisible
        {
            get
            {
                return isFolderVisible;
            }
            set
            {
                isFolderVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of whether the specified user is a contact for the specified folder.
        /// </summary>
        public bool IsFolderContact
        {
            get
            {
                return isFolderContact;
            }
            set
            {
                isFolderContact = value;
            }
        }

        /// <summary>
        /// Gets or sets the ability of the specified user to edit items in the specified folder. 
        /// </summary>
        public PermissionAction EditItems
        {
            get
            {
                return editItems;
            }
            set
            {
                // Setting None removes EditItems from the ToString output rather than writing it.
                editItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the ability of the specified user to delete items in the specified folder. 
        /// </summary>
        public PermissionAction DeleteItems
        {
            get
            {
                return deleteItems;
            }
            set
            {
                deleteItems = value;
            }
        }

        /// <summary>
        /// Gets or sets  the ability of the specified user to read items in the specified folder. 
        /// </summary>
        public PermissionReadAccess ReadItems
        {
            get
            {
                return readItems;
            }
            set
            {
                readItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the pre-defined collection of permissions.  
        /// </summary>
        public PermissionLevel Level
        {
            get
            {
                return level;
            }
            set
            {
                // Any value, including None, is written by ToString.
                level = value;
            }
        }
    }
}
