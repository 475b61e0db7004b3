/*
 * Holds one suggested meeting time read from XML. The internal constructor hands the reader to
 * Parse, which walks forward node by node, fills fields from child elements in the Types
 * namespace, collects Attendee elements into a list, and stops at the closing or self-closing
 * MeetingSuggestion element. Values are read-only afterwards, and the public constructor leaves
 * every field at its default.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class MeetingSuggestion
    {
        /// <summary>
        /// Stays Other when the Position element is absent or has no text.
        /// </summary>
        private Position position = Position.Other;
        private string location;
        private string meeting;
        private string subject;
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// Created up front so Attendees is never null, even with no Attendees element; the getter
        /// returns this same list, so a caller's changes land in the object.
        /// </summary>
        private IList<EmailUser> attendees = new List<EmailUser>();

        public MeetingSuggestion()
        {
        }

        internal MeetingSuggestion(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass tests the current node and then reads one node further, so elements with
        /// unknown names or other namespaces are simply stepped over.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Namespace.Types)
                {
                    string val = reader.ReadString();

                    // Empty Position text keeps the default rather than being handed to the enum
                    // parser.
                    if (val != null && val.Length > 0)
                    {
                        position = EnumUtil.ParsePosition(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == Namespace.Types)
                {
                    location = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Meeting" && reader.NamespaceURI == Namespace.Types)
                {
                    meeting = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Namespace.Types)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == Namespace.Types)
                {
                    string dateString = reader.ReadString();
                    // Start and end times stay DateTime.MinValue when their elements are missing.
                    startTime = Util.ParseDateTime(dateString);
                }
                else if (reader.IsStartElement() && reader.LocalName == "EndTime" && reader.NamespaceURI == Namespace.Types)
                {
                    string dateString = reader.ReadString();
                    endTime = Util.ParseDateTime(dateString);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attendees" && reader.NamespaceURI == Namespace.Types)
                {
                    // Each Attendee start element becomes an EmailUser appended in document order;
                    // the loop ends at the list's end tag, or at once when the list is written as
                    // an empty element.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Attendee" && reader.NamespaceURI == Namespace.Types)
                        {
                            EmailUser user = new EmailUser(reader);
                            attendees.Add(user);
                        }
                        else if (reader.LocalName == "Attendees" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // Checked after every branch, so a self-closing MeetingSuggestion element ends
                // parsing on the first pass with all fields at their defaults.
                if (reader.LocalName == "MeetingSuggestion" && reader.NamespaceURI == Namespace.Types)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Prefers Subject, then Meeting; an empty but non-null subject is still returned, and with
        /// both null the object's type name is returned.
        /// </summary>
        public override string ToString()
        {
            if (subject != null)
            {
                return subject;
            }

            if (meeting != null)
            {
                return meeting;
            }

            return base.ToString();
        }

        public Position Position
        {
            get { return position; }
        }

        public string Location
        {
            get { return location; }
        }

        public string Meeting
        {
            get { return meeting; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
        }

        public DateTime EndTime
        {
            get { return endTime; }
        }

        public IList<EmailUser> Attendees
        {
            get { return attendees; }
        }
    }
}
