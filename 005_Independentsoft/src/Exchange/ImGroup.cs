/*
 * Models an instant messaging group, built either by hand with a display name or from a reader
 * inside a group element. Parse walks nodes and picks out the group ID, display name, type and
 * SMTP address, plus a nested list of member item IDs. It stops on the group's closing or
 * self-closing element in the namespace the caller passes in; ImGroupInfoResponse passes the
 * messages namespace. The member list and the extended property list are created with the object,
 * so they are empty, not null, when the XML lacks them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    ///   Represents an IM group.
    /// </summary>
    public class ImGroup
    {
        private ItemId groupId;
        private string displayName;
        private string groupType;
        /// <summary>
        /// Starts empty so callers can iterate without a null check. Parsing only appends to it.
        /// </summary>
        private IList<ItemId> memberCorrelationKey = new List<ItemId>();
        private string smtpAddress;
        private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();

        /// <summary>
        ///   Represents an IM group.
        /// </summary>
        public ImGroup()
        {
        }

        /// <summary>
        ///   Represents an IM group.
        /// </summary>
        /// <param name="displayName">Display name.</param>
        public ImGroup(string displayName)
        {
            this.displayName = displayName;
        }

        /// <summary>
        /// The reader is shared with the caller. Parsing ends on the group's end node and leaves
        /// the reader there.
        /// </summary>
        internal ImGroup(XmlTextReader reader, string namespaceUri)
        {
            Parse(reader, namespaceUri);
        }

        private void Parse(XmlTextReader reader, string namespaceUri)
        {
            // The node the reader is on at entry is tested before any Read, so a group element
            // passed in directly is checked too.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.GroupId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The element name goes to ItemId along with the reader. The same ItemId type
                    // also parses the member ItemId elements below.
                    groupId = new ItemId(reader, Constants.GroupId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayName && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GroupType && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    groupType = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.SmtpAddress && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    smtpAddress = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MemberCorrelationKey && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The inner loop collects every ItemId child in document order; for example,
                    // three ItemId children give three list entries. It stops on the
                    // MemberCorrelationKey end node without reading further. The outer end test
                    // below then sees that node, finds it is not the group's end, and reads on.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemId itemId = new ItemId(reader, Constants.ItemId);
                            memberCorrelationKey.Add(itemId);
                        }

                        // Testing IsEmptyElement as well means a self-closing MemberCorrelationKey
                        // ends the inner loop at once, leaving the list empty.
                        if (reader.LocalName == Constants.MemberCorrelationKey && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Using the caller's namespaceUri rather than a fixed one lets the caller decide
                // which group element counts as the end.
                if ((reader.NodeType == XmlNodeType.EndElement && reader.LocalName == Constants.ImGroup && reader.NamespaceURI == namespaceUri) || (reader.IsEmptyElement && reader.LocalName == Constants.ImGroup && reader.NamespaceURI == namespaceUri))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        ///   Converts this ImGroup to a string.
        /// </summary>
        /// <returns>This ImGroup as a string.</returns>
        public override string ToString()
        {
            // A group with display name "Team" prints as Team; without a name it prints the
            // default object string.
            if (displayName != null)
            {
                return displayName;
            }

            return base.ToString();
        }

        /// <summary>
        ///   Gets an ID of the group.
        /// </summary>
        public ItemId GroupId
        {
            get { return groupId; }
        }

        /// <summary>
        ///   Gets a display name. 
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
        }

        /// <summary>
        ///   Gets a type of the group. 
        /// </summary>
        public string GroupType
        {
            get { return groupType; }
        }

        /// <summary>
        ///   Gets a list of IDs of group members. 
        /// </summary>
        public IList<ItemId> MemberCorrelationKey
        {
            // The live list is returned, so changes made through this property change the group's
            // member list.
            get { return memberCorrelationKey; }
        }

        /// <summary>
        ///   Gets the email an address of the group.
        /// </summary>
        public string SmtpAddress
        {
            get { return smtpAddress; }
        }

        /// <summary>
        ///   Gets a collection of extended properties.
        /// </summary>
        public ExtendedPropertyList ExtendedProperties
        {
            get { return extendedProperties; }
        }
    }
}
