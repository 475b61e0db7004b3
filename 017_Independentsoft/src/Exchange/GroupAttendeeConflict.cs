/*
 * Reads the attendee-count part of a group attendee conflict from XML, keeping four member counts
 * that are zero until parsed. The reader constructor walks forward through the element and parses
 * each recognised count element. It stops at the closing or empty GroupAttendeeConflict element,
 * and the read-only properties then expose the counts.
 */
using System;

using System.Xml;



namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents Exchange group attendee conflict
	/// </summary>
	public class GroupAttendeeConflict : AttendeeConflict
	{
		/// <summary>
		/// All four counters start at zero and keep that value when their element is missing or has
		/// empty text.
		/// </summary>
		private int numberOfMembers = 0 ;

		private int numberOfMembersAvailable = 0 ;

		private int numberOfMembersWithConflict = 0 ;

		private int numberOfMembersWithNoData = 0 ;

		/// <summary>
		/// Creates new instance of the GroupAttendeeConflict class
		/// </summary>
		public GroupAttendeeConflict() :base()
		{
		}
		
		/// <summary>
		/// Runs the base parameterless constructor implicitly, then fills the counts from the
		/// reader.
		/// </summary>
		internal GroupAttendeeConflict(XmlTextReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Uses the same forward scan as the other parsers. Each pass tests the current node
        /// against the four count names in the mapi proptag namespace, and any other node is passed
        /// over by Read.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "NumberOfMembers" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        string value = reader.ReadString();

                        // Empty text leaves the counter at zero. For example, an empty
                        // NumberOfMembers element keeps NumberOfMembers at 0, while text "12" sets
                        // it to 12.
                        if (value != null && value.Length > 0)
                        {
                            // Int32.Parse throws FormatException for non-numeric text and
                            // OverflowException for values outside the int range, so such input
                            // aborts construction.
                            numberOfMembers = Int32.Parse(value);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "NumberOfMembersAvailable" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            numberOfMembersAvailable = Int32.Parse(value);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "NumberOfMembersWithConflict" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        String value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            numberOfMembersWithConflict = Int32.Parse(value);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "NumberOfMembersWithNoData" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        String value = reader.ReadString();

                        // The same null and empty guard as the other counts, written as two nested
                        // tests.
                        if (value != null)
                        {
                            if (value.Length > 0)
                            {
                                numberOfMembersWithNoData = Int32.Parse(value);
                            }
                        }
                    }
                }

                // Stops on the closing tag, or on an empty GroupAttendeeConflict element, which
                // has no closing tag.
                if (reader.LocalName == "GroupAttendeeConflict" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances to the next node when the current one did not end the element.
                reader.Read();
            }
        }

		/// <summary>The NumberOfMembers element indicates the number of members included in the group.</summary>
		public int NumberOfMembers
		{
			get
			{
				return numberOfMembers;
			}
		}

		/// <summary>The NumberOfMembersAvailable element indicates the number of group members who are available.</summary>
		public int NumberOfMembersAvailable
		{
			get
			{
				return numberOfMembersAvailable;
			}
		}

		/// <summary>The NumberOfMembersWithConflict element indicates the number of group members with a free/busy status that is busy or out of office.</summary>
		public int NumberOfMembersWithConflict
		{
			get
			{
				return numberOfMembersWithConflict;
			}
		}

		/// <summary>The NumberOfMembersWithNoData element indicates the number of group members with unknown free/busy status.</summary>
		public int NumberOfMembersWithNoData
		{
			get
			{
				return numberOfMembersWithNoData;
			}
		}
	}
}
