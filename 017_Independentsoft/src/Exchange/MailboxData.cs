/*
 * Holds one mailbox entry (an e-mail address, an attendee type and a conflict flag) and writes it
 * as an XML fragment through ToString. Constructors that take a string wrap it in a new
 * EmailAddress, and arguments a constructor omits keep their default values. Callers can change
 * any field through the properties before ToString builds the markup.
 */
namespace Independentsoft.Exchange
{
	public class MailboxData
	{
		private EmailAddress emailAddress;
		private MeetingAttendeeType attendeeType;
		private bool excludeConflicts;

		public MailboxData()
		{ 
		}

		public MailboxData(EmailAddress emailAddress)
		{
			this.emailAddress = emailAddress;
		}

		public MailboxData(EmailAddress emailAddress, MeetingAttendeeType attendeeType)
		{
			this.emailAddress = emailAddress;
			this.attendeeType = attendeeType;
		}

		public MailboxData(EmailAddress emailAddress, MeetingAttendeeType attendeeType, bool excludeConflicts)
		{
			this.emailAddress = emailAddress;
			this.attendeeType = attendeeType;
			this.excludeConflicts = excludeConflicts;
		}

		public MailboxData(string emailAddress)
		{
			this.emailAddress = new EmailAddress(emailAddress);
		}

		public MailboxData(string emailAddress, MeetingAttendeeType attendeeType)
		{
			this.emailAddress = new EmailAddress(emailAddress);
			this.attendeeType = attendeeType;
		}

		public MailboxData(string emailAddress, MeetingAttendeeType attendeeType, bool excludeConflicts)
		{
			this.emailAddress = new EmailAddress(emailAddress);
			this.attendeeType = attendeeType;
			this.excludeConflicts = excludeConflicts;
		}

		public override string ToString()
		{
			string xml = "<t:MailboxData>";

			// The Email element is left out when no address is set, as after the parameterless
			// constructor.
			if (emailAddress != null)
			{
				xml += emailAddress.ToXmlElement("Email");
			}

			// AttendeeType is always written, so an unset field is emitted with the enum's zero
			// value.
			xml = xml + "<t:AttendeeType>" + global::EnumStrings.FormatMeetingAttendeeType(attendeeType) + "</t:AttendeeType>";

			// The element appears only when the flag is true, and false produces no element at
			// all.
			if (excludeConflicts)
			{
				xml += "<ExcludeConflicts>true</ExcludeConflicts>";
			}

			xml += "</t:MailboxData>";

			return xml;
		}

		public EmailAddress EmailAddress
		{
			get
			{
				return emailAddress;
			}
			set
			{
				emailAddress = value;
			}
		}

		public MeetingAttendeeType AttendeeType
		{
			get
			{
				return attendeeType;
			}
			set
			{
				attendeeType = value;
			}
		}

		public bool ExcludeConflicts
		{
			get
			{
				return excludeConflicts;
			}
			set
			{
				excludeConflicts = value;
			}
		}
	}
}
