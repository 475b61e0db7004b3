/*
 * Reads one CalendarEvent element from an Exchange Web Services types-namespace XML stream into
 * fields that can only be read afterwards. The internal constructor passes the reader to
 * LoadFromXml. LoadFromXml walks forward node by node and takes Start, End and
 * LegacyFreeBusyStatus directly. It also descends into a nested CalendarItem element to collect
 * the id, subject, location and four flags. Both loops stop on the closing tag, or on an empty
 * element, of their own element in the types namespace. The properties have getters only, so an
 * instance built with the public constructor keeps every default value.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a calendar event with its free/busy status.
    /// </summary>
	public class CalendarEvent
    {
        /// <summary>
        /// Any element missing from the XML leaves its field at the language default: DateTime
        /// default for the times, null for the strings and false for the flags.
        /// </summary>
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// Stays None when the LegacyFreeBusyStatus element is absent or has no text.
        /// </summary>
        private LegacyFreeBusy legacyFreeBusyStatus = LegacyFreeBusy.None;
		private string id;
        private string subject;
        private string location;
        private bool isMeeting;
        private bool isRecurring;
        private bool isException;
        private bool reminderIsSet;
        private bool isPrivate;

        /// <summary>
        /// Initializes a new instance of the Independentsoft.Exchange.CalendarEvent class.
        /// </summary>
        public CalendarEvent()
        {
        }

        /// <summary>
        /// The reader must be positioned on or inside the CalendarEvent element, because the loop
        /// only stops when it meets that element's end tag or an empty CalendarEvent.
        /// </summary>
        internal CalendarEvent(XmlTextReader reader)
        {
            LoadFromXml(reader);
        }

        private void LoadFromXml(XmlTextReader reader)
        {
            while (true)
            {
                // IsStartElement moves to content first, so whitespace and comments are skipped
                // before the name test.
                if (reader.IsStartElement() && reader.LocalName == "Start" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString concatenates the element's text and leaves the reader on Start's
                    // end tag. The Read at the bottom of the loop then moves past that tag.
                    string started = reader.ReadString();
                    startTime = DateTimeHelper.ParseDate(started);
                }
                else if (reader.IsStartElement() && reader.LocalName == "End" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string ended = reader.ReadString();
                    endTime = DateTimeHelper.ParseDate(ended);
                }
                else if (reader.IsStartElement() && reader.LocalName == "LegacyFreeBusyStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string legacyFreeBusyStatusString = reader.ReadString();

                    // Testing for non-empty text keeps the parse helper from seeing an empty
                    // value, so an empty element leaves the default in place.
                    if (legacyFreeBusyStatusString != null && legacyFreeBusyStatusString.Length > 0)
                    {
                        legacyFreeBusyStatus = Global.ParseLegacyFreeBusy(legacyFreeBusyStatusString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The inner loop starts on the CalendarItem start tag itself. None of its
                    // child branches match that tag, so an empty CalendarItem falls straight
                    // through to the exit test below.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // Only the text content of ItemId is taken. Attributes on that element
                            // are not read here.
                            id = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            subject = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            location = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "IsMeeting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string isMeetingString = reader.ReadString();

                            if (isMeetingString != null && isMeetingString.Length > 0)
                            {
                                // Boolean.Parse accepts only "True" or "False", in any letter case
                                // and with surrounding whitespace. Other text, such as "1", throws
                                // FormatException out of the constructor.
                                isMeeting = Boolean.Parse(isMeetingString);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "IsRecurring" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string isRecurringString = reader.ReadString();

                            if (isRecurringString != null && isRecurringString.Length > 0)
                            {
                                isRecurring = Boolean.Parse(isRecurringString);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "IsException" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string isExceptionString = reader.ReadString();

                            if (isExceptionString != null && isExceptionString.Length > 0)
                            {
                                isException = Boolean.Parse(isExceptionString);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // The value is parsed in the same way as the other flags: only
                            // non-empty text reaches Boolean.Parse.
                            string inderIsSetString = reader.ReadString();

                            if (inderIsSetString != null && inderIsSetString.Length > 0)
                            {
                                reminderIsSet = Boolean.Parse(inderIsSetString);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "IsPrivate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string isPrivateString = reader.ReadString();

                            if (isPrivateString != null && isPrivateString.Length > 0)
                            {
                                isPrivate = Boolean.Parse(isPrivateString);
                            }
                        }

                        // After a child has been read, the reader sits on that child's end tag, so
                        // this test only matches the CalendarItem end tag or an empty
                        // CalendarItem.
                        if (reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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

                        // Advances one node per pass. Children that no branch matches, and their
                        // content, are simply stepped over.
                        reader.Read();
                    }
                }

                // The outer exit test runs on every pass, including right after the inner loop
                // breaks. At that point the name is CalendarItem, so the loop continues. An empty
                // CalendarEvent start tag ends parsing with every field left at its default.
                if (reader.LocalName == "CalendarEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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

                // This read is what guarantees progress after each ReadString or inner loop.
                // Without it, the loop would re-examine the same end tag forever.
                reader.Read();
            }
        }

        /// <summary>
        /// The date and time that the event starts.
        /// </summary>
        public DateTime StartTime
        {
            // Returns the value from the Start element, or the DateTime default if none was read.
            get { return startTime; }
        }

        /// <summary>
		/// The date and time that the event ends.
		/// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
        }

        /// <summary>
        /// The free/busy status of the user.
        /// </summary>
        public LegacyFreeBusy LegacyFreeBusyStatus
        {
            // Reports None unless a non-empty LegacyFreeBusyStatus element was parsed.
            get { return legacyFreeBusyStatus; }
        }

        /// <summary>
		/// The ID of the calendar item.
		/// </summary>
        public string Id
        {
            // Null when the CalendarItem or its ItemId element was absent.
            get { return id; }
        }

        /// <summary>
        /// The subject line of the calendar item.
        /// </summary>
        public string Subject
        {
            get { return subject; }
        }

        /// <summary>
        /// Indicates where the meeting is or will be held.
        /// </summary>
        public string Location
        {
            get { return location; }
        }

        /// <summary>
        /// Indicates whether the calendar event is a meeting. True indicates a meeting. False indicates an appointment.
        /// </summary>
        public bool IsMeeting
        {
            // False both when the XML says false and when the IsMeeting element was missing or
            // empty, so the two cases cannot be told apart.
            get { return isMeeting; }
        }

        /// <summary>
        /// Indicates whether the calendar event is recurring.
        /// </summary>
        public bool IsRecurring
        {
            get { return isRecurring; }
        }

        /// <summary>
        /// Indicates whether the calendar event is an exception of a recurring series.
        /// </summary>
        public bool IsException
        {
            get { return isException; }
        }

        /// <summary>
        /// Indicates whether the user wants a reminder of the event. True indicates that the user wants a reminder. False indicates that the user does not want a reminder.
        /// </summary>
        public bool ReminderIsSet
        {
            get { return reminderIsSet; }
        }

        /// <summary>
        /// Indicates whether the user has marked the event private.
        /// </summary>
        public bool IsPrivate
        {
            get { return isPrivate; }
        }
    }
}
