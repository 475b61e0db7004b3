using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a conflict among the members of a group.
    /// </summary>
    public class GroupAttendeeConflict : AttendeeConflict
    {
        private int numberOfMembers;
        private int numberOfMembersAvailable;
        private int numberOfMembersWithConflict;
        private int numberOfMembersWithNoData;

        public GroupAttendeeConflict()
        {

        }

        /// <summary>
        /// The reader is expected to be on the GroupAttendeeConflict element and, when parsing
        /// finishes, is left on its end tag or on the empty start tag.
        /// </summary>
        internal GroupAttendeeConflict(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "NumberOfMembers" && reader.NamespaceURI == Ews.TypesUri)
                {
                    // A missing or empty count leaves the field at 0, so 0 cannot be told apart
                    // from absent; non-numeric text makes int.Parse throw a FormatException, and
                    // values above Int32.MaxValue throw an OverflowException.
                    string temp = reader.ReadString();

                    if (temp != null && temp.Length > 0)
                    {
                        numberOfMembers = int.Parse(temp);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "NumberOfMembersAvailable" && reader.NamespaceURI == Ews.TypesUri)
                {
                    string temp = reader.ReadString();

                    if (temp != null && temp.Length > 0)
                    {
                        numberOfMembersAvailable = int.Parse(temp);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "NumberOfMembersWithConflict" && reader.NamespaceURI == Ews.TypesUri)
                {
                    string temp = reader.ReadString();

                    if (temp != null && temp.Length > 0)
                    {
                        numberOfMembersWithConflict = int.Parse(temp);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "NumberOfMembersWithNoData" && reader.NamespaceURI == Ews.TypesUri)
                {
                    string temp = reader.ReadString();

                    if (temp != null && temp.Length > 0)
                    {
                        numberOfMembersWithNoData = int.Parse(temp);
                    }
                }

                // An empty GroupAttendeeConflict element ends parsing at once with all four counts
                // at 0.
                if (reader.LocalName == "GroupAttendeeConflict" && reader.NamespaceURI == Ews.TypesUri)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the number of items found in the group. 
        /// </summary>
        public int NumberOfMembers
        {
            get { return numberOfMembers; }
        }

        /// <summary>
        /// Gets the number of items that were available during the requested duration. 
        /// </summary>
        public int NumberOfMembersAvailable
        {
            get { return numberOfMembersAvailable; }
        }

        /// <summary>
        /// Gets the number of items that had conflicts with their calendars over the requested duration. 
        /// </summary>
        public int NumberOfMembersWithConflict
        {
            get { return numberOfMembersWithConflict; }
        }

        /// <summary>
        /// Gets the number of items that had no data for the requested duration. 
        /// </summary>
        public int NumberOfMembersWithNoData
        {
            get { return numberOfMembersWithNoData; }
        }
    }
}
