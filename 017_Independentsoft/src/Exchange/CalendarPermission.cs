/*
 * Holds one calendar folder permission entry in Exchange Web Services form. It reads itself from
 * an XmlTextReader placed inside a CalendarPermission element and writes itself back as a
 * t:-prefixed XML fragment through ToString. Parsing sets only fields whose child elements appear
 * with non-empty text, so anything absent keeps its default of false or None. Serializing drops
 * false flags and None actions but always writes PermissionLevel, and the properties read or write
 * the fields with no checks.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class CalendarPermission
    {
        private UserId userId;        
        private bool canCreateItems;        
        private bool canCreateSubFolders;        
        private bool isFolderOwner;        
        private bool isFolderVisible;        
        private bool isFolderContact;        
        /// <summary>
        /// The None defaults mean that an action missing from parsed XML is left out again by
        /// ToString.
        /// </summary>
        private PermissionAction editItems = PermissionAction.None;        
        private PermissionAction deleteItems = PermissionAction.None;        
        private CalendarPermissionReadAccess readItems = CalendarPermissionReadAccess.None;        
        private CalendarPermissionLevel level = CalendarPermissionLevel.None;

        public CalendarPermission()
        {
        }

        /// <summary>
        /// Reads from the caller's reader and returns with it on the closing CalendarPermission
        /// tag, or on the start tag if that element is self-closing.
        /// </summary>
        internal CalendarPermission(XmlTextReader reader)
        {
            Parse(reader);
        }
        
        private void Parse(XmlTextReader reader)
        {
            // Each pass tests the current node against the known child names and then advances one
            // node, so unknown elements and whitespace are passed over. The loop ends only through
            // the return below.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "UserId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // UserId is built from the same reader, so the reader's position afterwards
                    // depends on how that constructor reads.
                    userId = new UserId(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "CanCreateItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString yields an empty string for an empty element, and the guard then
                    // leaves the field unchanged. Boolean.Parse accepts "true" or "false" in any
                    // case and throws FormatException for other text such as "1".
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        canCreateItems = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CanCreateSubFolders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        canCreateSubFolders = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFolderOwner" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isFolderOwner = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFolderVisible" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isFolderVisible = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFolderContact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isFolderContact = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "EditItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // The text is mapped through EnumStrings.GetPermissionAction, the same
                        // helper ToString uses to turn the value back into text.
                        editItems = global::EnumStrings.GetPermissionAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DeleteItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        deleteItems = global::EnumStrings.GetPermissionAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReadItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // A non-empty value is converted by
                        // EnumStrings.GetCalendarPermissionReadAccess, which ToString also uses
                        // for the reverse step.
                        readItems = global::EnumStrings.GetCalendarPermissionReadAccess(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "PermissionLevel" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // The parse goes through EnumConverter, while ToString converts the level
                        // back with EnumUtil.ParseCalendarPermissionLevel.
                        level = EnumConverter.ParseCalendarPermissionLevel(value);
                    }
                }

                // This check is not an else branch, so it also runs on the first node. For
                // <t:CalendarPermission/>, no child name matches, IsEmptyElement is true, and the
                // method returns before reading past the element.
                if (reader.LocalName == "CalendarPermission" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                // After ReadString the reader sits on the child's end tag, and this Read moves
                // past it to the next sibling.
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the XML by joining strings, with no escaping, and relies on the enclosing
        /// document to bind the t prefix. Example: with only CanCreateItems set, the output is the
        /// opening tag, then &lt;t:CanCreateItems&gt;true&lt;/t:CanCreateItems&gt;, then the
        /// PermissionLevel element, then the closing tag.
        /// </summary>
        public override string ToString()
        {
            string xml = "<t:CalendarPermission>";

            if (userId != null)
            {
                xml = xml + userId.ToXml();
            }

            // A false flag writes nothing, so false and absent look the same to the reader of the
            // output.
            if (canCreateItems == true)
            {
                xml = xml + "<t:CanCreateItems>true</t:CanCreateItems>";
            }

            if (canCreateSubFolders == true)
            {
                xml = xml + "<t:CanCreateSubFolders>true</t:CanCreateSubFolders>";
            }

            if (isFolderOwner == true)
            {
                xml = xml + "<t:IsFolderOwner>true</t:IsFolderOwner>";
            }

            if (isFolderVisible == true)
            {
                xml = xml + "<t:IsFolderVisible>true</t:IsFolderVisible>";
            }

            if (isFolderContact == true)
            {
                xml = xml + "<t:IsFolderContact>true</t:IsFolderContact>";
            }

            // Actions equal to None are left out, the same treatment as false flags.
            if (editItems != PermissionAction.None)
            {
                xml = xml + "<t:EditItems>" + global::EnumStrings.GetPermissionAction(editItems) + "</t:EditItems>";
            }

            if (deleteItems != PermissionAction.None)
            {
                xml = xml + "<t:DeleteItems>" + global::EnumStrings.GetPermissionAction(deleteItems) + "</t:DeleteItems>";
            }

            if (readItems != CalendarPermissionReadAccess.None)
            {
                xml = xml + "<t:ReadItems>" + global::EnumStrings.GetCalendarPermissionReadAccess(readItems) + "</t:ReadItems>";
            }

            // PermissionLevel is written even when level is still None, so every output carries
            // this element.
            xml = xml + "<t:PermissionLevel>" + EnumUtil.ParseCalendarPermissionLevel(level) + "</t:PermissionLevel>";

            xml += "</t:CalendarPermission>";

            return xml;
        }

        /// <summary>
        /// Null is allowed here, and ToString then leaves out the UserId element.
        /// </summary>
        public UserId UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public bool CanCreateItems
        {
            get { return canCreateItems; }
            set { canCreateItems = value; }
        }

        public bool CanCreateSubFolders
        {
            get { return canCreateSubFolders; }
            set { canCreateSubFolders = value; }
        }

        public bool IsFolderOwner
        {
            get { return isFolderOwner; }
            set { isFolderOwner = value; }
        }

        public bool IsFolderVisible
        {
            get { return isFolderVisible; }
            set { isFolderVisible = value; }
        }

        public bool IsFolderContact
        {
            get { return isFolderContact; }
            set { isFolderContact = value; }
        }

        public PermissionAction EditItems
        {
            get { return editItems; }
            set { editItems = value; }
        }

        public PermissionAction DeleteItems
        {
            get { return deleteItems; }
            set { deleteItems = value; }
        }

        public CalendarPermissionReadAccess ReadItems
        {
            get { return readItems; }
            set { readItems = value; }
        }

        /// <summary>
        /// Level is stored apart from the individual flags and actions; setting one does not change
        /// the others here, and both are serialized as set.
        /// </summary>
        public CalendarPermissionLevel Level
        {
            get { return level; }
            set { level = value; }
        }
    }
}
