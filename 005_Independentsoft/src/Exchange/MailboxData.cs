using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an attendee in a free/busy request.
    /// </summary>
    public class MailboxData
    {
        private EmailAddress    emailAddress;
        private MeetingAttendeeType attendeeType;
        /// <summary>
        /// Defaults to false, which matches omitting the element from the request.
        /// </summary>
        private bool excludeConflictsValue      = false;

        /// <summary>
        /// Initializes a new instance of the MailboxData class.
        /// </summary>
        public MailboxData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the MailboxData class with the specified email address.
        /// </summary>
        /// <param name="emailAddress">Email address which will be used for request and response.</param>
        public MailboxData(EmailAddress emailAddress)
        {
            this.emailAddress    = emailAddress;
        }

        /// <summary>
        /// Initializes a new instance of the MailboxData class with the specified email address and attendee type.
        /// </summary>
        /// <param name="emailAddress">Attendee's email address.</param>
        /// <param name="attendeeType">Type of MeetingAttendeeType of attendee - (Required, Optional, Resource).</param>
        public MailboxData(EmailAddress emailAddress, MeetingAttendeeType attendeeType)
        {
            this.emailAddress    = emailAddress;
            this.attendeeType    = attendeeType;
        }

        /// <summary>
        /// Initializes a new instance of the MailboxData class with the specified email address, attendee type and excludeConflicts.
        /// </summary>
        /// <param name="emailAddress">Attendee's email address.</param>
        /// <param name="attendeeType">Type of MeetingAttendeeType of attendee - (Required, Optional, Resource).</param>
        /// <param name="excludeConflicts">Whether to exclude conflicts.</param>
        public MailboxData(EmailAddress emailAddress, MeetingAttendeeType attendeeType, bool excludeConflicts)
        {
            this.emailAddress    = emailAddress;
            this.attendeeType    = attendeeType;
            this.excludeConflictsValue = excludeConflicts;
        }


        /// <summary>
        /// Initializes a new instance of the MailboxData class with the specified email address.
        /// </summary>
        /// <param name="emailAddress">Email address which will be used for request and response.</param>
        public MailboxData(string emailAddress)
        {
            // The string overloads wrap the text in a new EmailAddress; no check is made for null
            // or empty text here.
            this.emailAddress    = new EmailAddress(emailAddress);
        }

        /// <summary>
        /// Initializes a new instance of the MailboxData class with the specified email address and attendee type.
        /// </summary>
        /// <param name="emailAddress">Attendee's email address.</param>
        /// <param name="attendeeType">Type of MeetingAttendeeType of attendee - (Required, Optional, Resource).</param>
        public MailboxData(string emailAddress, MeetingAttendeeType attendeeType)
        {
            this.emailAddress    = new EmailAddress(emailAddress);
            this.attendeeType    = attendeeType;
        }

        /// <summary>
        /// Initializes a new instance of the MailboxData class with the specified email address, attendee type and excludeConflicts.
        /// </summary>
        /// <param name="emailAddress">Attendee's email address.</param>
        /// <param name="attendeeType">Type of MeetingAttendeeType of attendee - (Required, Optional, Resource).</param>
        /// <param name="excludeConflicts">Whether to exclude conflicts.</param>
        public MailboxData(string emailAddress, MeetingAttendeeType attendeeType, bool excludeConflicts)
        {
            this.emailAddress    = new EmailAddress(emailAddress);
            this.attendeeType    = attendeeType;
            this.excludeConflictsValue = excludeConflicts;
        }

        /// <summary>
        /// Gets or sets the email address of the member.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the type of MeetingAttendeeType of attendee - (Required, Optional, Resource).
        /// </summary>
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

        /// <summary>
        /// Whether to exclude conflicts.
        /// </summary>
        public bool ExcludeConflicts
        {
            get
            {
                return excludeConflictsValue;
            }
            set
            {
                excludeConflictsValue = value;
            }
        }

        public override string ToString()
        {
            // Builds the attendee element by plain string concatenation; the Attendee element
            // declares the types namespace as default, while child elements use the "m:" prefix,
            // which must already be bound by the enclosing request.
            string xml = "<Attendee xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            // A null address omits the Mailbox element entirely rather than writing an empty one.
            if (emailAddress != null)
            {
                // The address writes itself under the element name passed here, so renaming it
                // changes the request shape.
                xml += emailAddress.ToString("m:Mailbox");
            }

            // AttendeeType is always written, even when never set, so an unset field sends the
            // enum's default value.
            xml += "<m:AttendeeType>" + TypeConverter.MeetingAttendeeTypeToString(attendeeType) + "</m:AttendeeType>";

            // ExcludeConflicts is only written when true; false is sent by omission, never as an
            // explicit element.
            if (excludeConflictsValue)
            {
                xml += "<m:ExcludeConflicts>true</m:ExcludeConflicts>";
            }

            xml += "</Attendee>";

            return xml;
        }
    }

}
