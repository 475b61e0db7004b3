/*
 * Reads per-attendee conflict data from an XML response and keeps only the BusyType value. The
 * internal constructor passes the reader to the parse loop. That loop walks forward node by node
 * until it reaches the closing tag, or the self-closing form, of the
 * IndividualAttendeeConflictData element in the types namespace. The reader is left on that node.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents individual level, conflict across multiple calendars.
    /// </summary>             
    public class IndividualAttendeeConflict : AttendeeConflict
    {
        /// <summary>
        /// Stays None when the response has no BusyType element, or has one with empty text.
        /// </summary>
        private LegacyFreeBusy busyType = LegacyFreeBusy.None;

        /// <summary>
        /// Creates new IndividualAttendeeConflict instance.
        /// </summary>
        public IndividualAttendeeConflict()
        {
        }

        internal IndividualAttendeeConflict(XmlTextReader reader)
        {
            ParseIndividualAttendeeConflict(reader);
        }

        /// <summary>
        /// Converts XML string to IndividualAttendeeConflict object.
        /// </summary>
        /// <param name="reader">string reader that contains XML</param>
        private void ParseIndividualAttendeeConflict(XmlTextReader reader)
        {
            // Each pass inspects the current node and then advances one node. The loop exits only
            // at the closing or empty container element.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "BusyType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string elementValue = reader.ReadString();
                    if (elementValue != null && elementValue.Length > 0)
                    {
                        busyType = EnumParser.ParseLegacyFreeBusy(elementValue);
                    }
                }

                if (reader.LocalName == "IndividualAttendeeConflictData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }

                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        public LegacyFreeBusy BusyType
        {
            get
            {
                return busyType;
            }
        }
    }
}
