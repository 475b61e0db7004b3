/*
 * Models one folder permission entry from the Exchange Web Services types namespace. LoadFromXml
 * fills the flags, access values and level from the child elements of a Permission element, and
 * the public properties let callers read or change them. ToString writes them back as a
 * t:Permission XML fragment. Reading and writing are not symmetric: a false flag or an access
 * value of None is left out on output, while PermissionLevel is always written. Values absent from
 * the XML keep their field defaults, false or None.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Xml;

    /// <summary>
    /// Describes a Microsoft Exchange Server folder permission entry.
    /// </summary>
    public class Permission
    {
        /// <summary>
        /// Null unless set or read from a UserId element; ToString writes it only when it is
        /// non-null.
        /// </summary>
        private UserId userId;
        /// <summary>
        /// The five flags default to false, and ToString never writes false, so a false flag and an
        /// unset flag serialize the same way.
        /// </summary>
        private Boolean canCreateItems;
        private Boolean canCreateSubFolders;
        private Boolean isFolderOwner;
        private Boolean isFolderVisible;
        private Boolean isFolderContact;
        /// <summary>
        /// The access values and level start at None, and they keep None when their element is
        /// missing or empty in the input.
        /// </summary>
        private PermissionAction editItems = PermissionAction.None;
        private PermissionAction deleteItems = PermissionAction.None;
        private PermissionReadAccess readItems = PermissionReadAccess.None;
        private PermissionLevel level = PermissionLevel.None;
        
        /// <summary>
        /// Initializes a new instance of the Permission class.
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// Parses from the reader's current node and leaves the reader on the Permission end tag,
        /// or on the Permission element itself when that element is empty.
        /// </summary>
        internal Permission(XmlTextReader reader)
        {
            LoadFromXml(reader);
        }

        private void LoadFromXml(XmlTextReader reader)
        {            
            // Each pass inspects the current node and the Read at the bottom advances; the only
            // exits are the two breaks on the Permission element.
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "UserId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // UserId receives this same reader, and this loop continues from wherever
                        // UserId leaves it.
                        userId = new UserId(reader);
                    }
                    else if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "CanCreateItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // ReadString returns the element's text and leaves the reader on the
                            // child's end tag, which the Read at the bottom then steps past.
                            // Boolean.Parse accepts only true or false in any letter case, and any
                            // other non-empty text throws FormatException.
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                canCreateItems = Boolean.Parse(value);
                            }
                        }
                        else if (reader.LocalName == "CanCreateSubFolders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                canCreateSubFolders = Boolean.Parse(value);
                            }
                        }
                        else if (reader.LocalName == "IsFolderOwner" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                isFolderOwner = Boolean.Parse(value);
                            }
                        }
                        else if (reader.LocalName == "IsFolderVisible" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                isFolderVisible = Boolean.Parse(value);
                            }
                        }
                        else if (reader.LocalName == "IsFolderContact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                isFolderContact = Boolean.Parse(value);
                            }
                        }
                        else if (reader.LocalName == "EditItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                // System.Enum has no ToPermissionAction, so Enum here resolves to
                                // a type in this namespace; EditItems and DeleteItems share this
                                // PermissionAction mapping.
                                editItems = Enum.ToPermissionAction(value);
                            }
                        }
                        else if (reader.LocalName == "DeleteItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                deleteItems = Enum.ToPermissionAction(value);
                            }
                        }
                        else if (reader.LocalName == "ReadItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                // ReadItems uses its own PermissionReadAccess mapping rather than
                                // PermissionAction.
                                readItems = Enum.ToPermissionReadAccess(value);
                            }
                        }
                        else if (reader.LocalName == "PermissionLevel" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                // An empty PermissionLevel leaves level at None, which ToString
                                // still writes out.
                                level = Enum.ToPermissionLevel(value);
                            }
                        }
                    }
                }

                // The exit check comes after the child handling, so on the first pass the
                // Permission start tag falls through to here. An empty Permission has no end tag
                // and ends the loop at once, while a non-empty one ends at its end tag.
                if (reader.LocalName == "Permission" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
        /// Builds the fragment by string concatenation with the t prefix, which has to be declared
        /// by the surrounding request. Elements appear in the order of the checks below.
        /// </summary>
        public override string ToString()
        {
            string xmlns = "t:";

            string output = "<" + xmlns + "Permission>";

            if (userId != null)
            {
                // UserId serializes itself through ToXml, not ToString.
                output = output + userId.ToXml();
            }
            // Only true flags are emitted; a false flag produces no element at all rather than an
            // explicit false.
            if (canCreateItems != false)
            {
                output = output + "<" + xmlns + "CanCreateItems>true</" + xmlns + "CanCreateItems>";
            }
            if (canCreateSubFolders != false)
            {
                output = output + "<" + xmlns + "CanCreateSubFolders>true</" + xmlns + "CanCreateSubFolders>";
            }
            if (isFolderOwner != false)
            {
                output = output + "<" + xmlns + "IsFolderOwner>true</" + xmlns + "IsFolderOwner>";
            }
            if (isFolderVisible != false)
            {
                output = output + "<" + xmlns + "IsFolderVisible>true</" + xmlns + "IsFolderVisible>";
            }
            if (isFolderContact != false)
            {
                output = output + "<" + xmlns + "IsFolderContact>true</" + xmlns + "IsFolderContact>";
            }
            // Enum.ToString turns each value back into its XML text; None is treated as not set
            // and omitted.
            if (editItems != PermissionAction.None)
            {
                output = output + "<" + xmlns + "EditItems>" + Enum.ToString(editItems) + "</" + xmlns + "EditItems>";
            }
            if (deleteItems != PermissionAction.None)
            {
                output = output + "<" + xmlns + "DeleteItems>" + Enum.ToString(deleteItems) + "</" + xmlns + "DeleteItems>";
            }
            if (readItems != PermissionReadAccess.None)
            {
                output = output + "<" + xmlns + "ReadItems>" + Enum.ToString(readItems) + "</" + xmlns + "ReadItems>";
            }

            // PermissionLevel has no None check and is always written, in line with its Required
            // remark.
            output = output + "<" + xmlns + "PermissionLevel>" + Enum.ToString(level) + "</" + xmlns + "PermissionLevel>";
                
            output = output + "</" + xmlns + "Permission>";

            return output;
        }

        /// <summary>
        /// User that is granted or denied these permissions.
        /// </summary>
        /// <remarks>Optional</remarks>
        public UserId UserId
        {
            get
            {
                return userId;
            }
            set
            {
                // No validation; assigning null makes ToString omit the UserId element.
                userId = value;
            } 
        }

        /// <summary>
        /// Indicates whether a user can create items in a folder.
        /// </summary>
        /// <remarks>Optional</remarks>
        public Boolean CanCreateItems
        {
            get
            {
                 return canCreateItems;
            }
            set
            {
                // Setting false here makes ToString drop the CanCreateItems element entirely.
                canCreateItems = value;
            } 
        }

        /// <summary>
        /// Indicates whether a user can create subfolders.
        /// </summary>
        /// <remarks>Optional</remarks>
        public Boolean CanCreateSubFolders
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
        /// Indicates whether a user is the owner of a folder.
        /// </summary>
        /// <remarks>Optional</remarks>
        public Boolean IsFolderOwner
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
        /// Indicates whether a user can see the folder in folder view.
        /// </summary>
        /// <remarks>Optional</remarks>
        public Boolean IsFolderVisible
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
        /// Indicates whether a user is a contact for a folder.
        /// </summary>
        /// <remarks>Optional</remarks>
        public Boolean IsFolderContact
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
        /// The edit items.
        /// </summary>
        /// <remarks>Optional</remarks>
        public PermissionAction EditItems
        {
            get
            {
                return editItems;
            }
            set
            {
                // Setting None makes ToString leave EditItems out of the output.
                editItems = value;
            } 
        }

        /// <summary>
        /// The delete items.
        /// </summary>
        /// <remarks>Optional</remarks>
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
        /// The read items.
        /// </summary>
        /// <remarks>Optional</remarks>
        public PermissionReadAccess ReadItems
        {
            get
            {
                return readItems;
            }
            set
            {
                // Setting None makes ToString leave ReadItems out of the output.
                readItems = value;
            } 
        }

        /// <summary>
        /// The permission level.
        /// </summary>
        /// <remarks>Required</remarks>
        public PermissionLevel Level
        {
            get
            {
                return level;
            }
            set
            {
                // Any value, None included, is written by ToString as the PermissionLevel element.
                level = value;
            } 
        }              
    }
}
