/*
 * Holds one meeting suggestion read from XML in the types namespace. The internal constructor
 * walks the reader forward, storing the text of Position, Location, MeetingString, Subject,
 * StartTime and EndTime, and builds an EmailUser for each Attendee inside AttendeeSuggestions.
 * Reading stops at the MeetingSuggestion end tag, or at once if that element is empty. The public
 * constructor, and any element missing from the XML, leave the field defaults, and the properties
 * only return the stored values.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary> Contains available meeting suggestion data.</summary> 
    public class MeetingSuggestion
    {
        /// <summary>
        /// Stays Other unless a Position element with non-empty text is found.
        /// </summary>
        private Position position = Position.Other;
        private string location = null;
        private string meeting = null;
        private string subject = null;
        /// <summary>
        /// Both times stay at default(DateTime), which is DateTime.MinValue, when no matching
        /// element is read.
        /// </summary>
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// Created empty, so Attendees is never null; the getter hands out this same list, not a
        /// copy.
        /// </summary>
        private IList<EmailUser> attendees = new List<EmailUser>();

        /// <summary>Default constructor.</summary> 
        public MeetingSuggestion()
        {
            
        }

        internal MeetingSuggestion(XmlTextReader reader)
        {
            // Each pass first stores any recognised start element, then checks for the end of
            // MeetingSuggestion, then advances one node. Elements with other names or namespaces
            // are passed over.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    string value = reader.ReadString();

                    // Empty or missing text keeps the previous position instead of passing an
                    // empty string to Parse.ToPosition.
                    if (value != null && value.Length > 0)
                    {
                        position = Parse.ToPosition(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    location = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MeetingString" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    meeting = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    string time = reader.ReadString();
                    startTime = DateTimeParser.Parse(time);
                }
                else if (reader.IsStartElement() && reader.LocalName == "EndTime" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    string time = reader.ReadString();
                    endTime = DateTimeParser.Parse(time);
                }
                else if (reader.IsStartElement() && reader.LocalName == "AttendeeSuggestions" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // Walks the nodes inside AttendeeSuggestions and adds one EmailUser per
                    // Attendee start element. It stops at the closing tag, or at once for an empty
                    // AttendeeSuggestions element, so no later sibling is read as part of it.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Attendee" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                            {
                                EmailUser attendee = new EmailUser(reader);
                                attendees.Add(attendee);
                            }
                        }

                        if (reader.LocalName == "AttendeeSuggestions" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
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

                        reader.Read();
                    }
                }

                // Both checks are needed: a non-empty element ends on its EndElement node, while
                // an empty one has no end tag and must stop on its start node.
                if (reader.LocalName == "MeetingSuggestion" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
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

                reader.Read();
            }
        }
       
        /// <summary> Returns a string that represents the current object.</summary>
        /// <returns> A string that represents the current object.</returns>
        public override string ToString()
        {
            // Prefers Subject, then MeetingString; if neither was read, it falls back to the
            // default object string, which is the type's full name.
            if (subject != null)
            {
                return subject;
            }
            else if (meeting != null)
            {
                return meeting;
            }

            return base.ToString();
        }

        /// <summary> Determines the position of the suggestion.</summary>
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
