using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a reminder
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
		private ReminderGroup group = ReminderGroup.None;
		private string uid;

		/// <summary>
		/// Initializes a new instance of the Reminder class
		/// </summary>
		public Reminder()
		{
		}

        internal Reminder(XmlTextReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(XmlTextReader reader)
        {
            // The loop reads the server's Reminder element until its closing tag; elements it does
            // not recognise are stepped over by the Read at the end.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Subject, Location and Uid keep the element text as given, so an empty
                    // element gives an empty string, not null.
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    location = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    // Times are parsed as UTC; a missing element leaves the DateTime default
                    // value.
                    time = Util.ParseDateTime(text);
                }
                else if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    startTime = Util.ParseDateTime(text);
                }
                else if (reader.IsStartElement() && reader.LocalName == "EndTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();
                    endTime = Util.ParseDateTime(text);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ItemId consumes its own element through the shared reader; the name passed
                    // tells it which end tag closes it.
                    itemId = new ItemId(reader, "ItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "RecurringMasterItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // This is set only for reminders of occurrences in a recurring series;
                    // otherwise it stays null.
                    recurringMasterItemId = new ItemId(reader, "RecurringMasterItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    // An empty ReminderGroup element leaves the group at None.
                    if (text != null && text.Length > 0)
                    {
                        group = global::EnumStrings.ParseReminderGroup(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Uid" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    uid = reader.ReadString();
                }

                // Checked after the child branches so the closing Reminder tag breaks out before
                // another Read moves past it.
                if (reader.LocalName == "Reminder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing Reminder has no end tag, so parsing returns here with every
                    // field at its default.
                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }


        /// <summary>
        /// Specifies the subject of the reminder
        /// </summary>
        public string Subject
		{
			get
			{
				return subject;
			}
		}

		/// <summary>
		/// Specifies the location of the event that has the reminder
		/// </summary>
		public string Location
		{
			get
			{
				return location;
			}
		}

		/// <summary>
		/// Spcifies the reminder time, in Coordinated Universal Time (UTC)
		/// </summary>
		public DateTime Time
		{
			get
			{
				return time;
			}
		}

		/// <summary>
		/// Specifies the start time of the event that has the reminder
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
		}

		/// <summary>
		/// Specifies the end time of the event that has the reminder
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
		}

		/// <summary>
		/// Specifies the identifier of the item that the reminder applies to
		/// </summary>
		public ItemId ItemId
		{
			get
			{
				return itemId;
			}
		}

		/// <summary>
		/// Specifies the identifier of the recurring master item of the event, if the event is a part of a recurring series
		/// </summary>
		public ItemId RecurringMasterItemId
		{
			get
			{
				return recurringMasterItemId;
			}
		}

		/// <summary>
		/// Specifies the group to which the reminder belongs
		/// </summary>
		public ReminderGroup Group
		{
			get
			{
				return group;
			}
		}

		/// <summary>
		/// Specifies a unique identifier for a calendar event
		/// </summary>
		public string Uid
		{
			get
			{
				return uid;
			}
		}
	}
}
