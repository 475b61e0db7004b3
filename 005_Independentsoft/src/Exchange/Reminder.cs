using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a reminder for an item in the Reminders folder.
    /// </summary>
    public class Reminder
    {
        private string subject;
        private string location;
        private DateTime time;
        private DateTime startTime;
        private DateTime endTime;
        private ItemId itemId;
        private ItemId recurringMasterItemId;
        private ReminderGroup reminderGroup = ReminderGroup.None;
        private string uid;

        /// <summary>
        /// Gets the subject of the item.
        /// </summary>
        public string Subject
        {
            get 
            {
                return subject;
            }
        }

        /// <summary>
        /// Gets the location of the appointment or meeting.
        /// </summary>
        public string Location
        {
            get 
            {
                return location;
            }
        }

        /// <summary>
        /// Gets the reminder dismissal time.
        /// </summary>
        public DateTime Time
        {
            get 
            {
                return time;
            }
        }

        /// <summary>
        /// Gets the scheduled start time of the appointment or meeting.
        /// </summary>
        public DateTime StartTime
        {
            get 
            {
                return startTime;
            }
        }

        /// <summary>
        /// Gets the scheduled end time of the appointment or meeting.
        /// </summary>
        public DateTime EndTime
        {
            get 
            {
                return endTime;
            }
        }

        /// <summary>
        /// Gets the ItemId of the item that the reminder is associated with.
        /// </summary>
        public ItemId ItemId
        {
            get 
            {
                return itemId;
            }
        }

        /// <summary>
        /// Gets the identifier for a recurring meeting or appointment.
        /// </summary>
        public ItemId RecurringMasterItemId
        {
            get 
            {
                return recurringMasterItemId;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the reminder is associated with a Meeting, Task, or Reminders.
        /// </summary>
        public ReminderGroup Group
        {
            get 
            {
                return reminderGroup;
            }
        }

        /// <summary>
        /// Gets a text value that is used to uniquely identify the object.
        /// </summary>
        public string Uid
        {
            get 
            {
                return uid;
            }
        }

        public Reminder()
        {
        }

        internal Reminder(XmlTextReader reader)
        {
            ParseReminder(reader);
        }

        /// <summary>
        /// The reader is expected to sit inside a Reminder element; any field that never appears
        /// keeps its default, so DateTime fields stay at DateTime.MinValue and strings stay null.
        /// </summary>
        private void ParseReminder(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.SubjectTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // ReadString returns the text content, so an empty element gives an empty
                    // string, not null.
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LocationTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    location = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueByTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // The due-by time fills the Time property; the value is turned into local
                    // time.
                    String tmp = reader.ReadString();

                    // This runs without an empty check, unlike the reminder type below, so an
                    // empty element goes straight to the conversion.
                    time = tmp.ToLocalDateTime();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.StartTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String tmp = reader.ReadString();
                    
                    startTime = tmp.ToLocalDateTime();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EndTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String tmp = reader.ReadString();
                    
                    endTime = tmp.ToLocalDateTime();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemIdTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // ItemId reads its own element from the reader, which moves the reader forward
                    // within that element.
                    itemId = new ItemId(reader, Constants.ItemIdTag);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.RecurringMasterItemIdTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    recurringMasterItemId = new ItemId(reader, Constants.RecurringMasterItemIdTag);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderTypeTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String tmp = reader.ReadString();

                    // An empty type element leaves the group at None.
                    if (tmp != null && tmp.Length > 0)
                    {
                        reminderGroup = tmp.ToReminderGroup();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UidTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    uid = reader.ReadString();
                }

                // Ends on the closing Reminder tag, or on an empty Reminder element.
                if (reader.LocalName == Constants.ReminderTag && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node; without this the loop never moves forward.
                reader.Read();
            }
        }
    }
}
