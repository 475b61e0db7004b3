using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a journal item.
    /// </summary>
    public class Journal : Item
    {
        /// <summary>
        /// Every journal made through this constructor or the subject constructor gets the item
        /// class IPM.Activity.
        /// </summary>
        public Journal()
        {
            this.ItemClass = "IPM.Activity";
        }

        /// <summary>
        /// Initialises a new instance of the Journal class with subject.
        /// </summary>
        /// <param name="subject"></param>
        public Journal(string subject)
            : this()
        {
            // Runs after this() so the item class is already set.
            this.subject = subject;
        }

        /// <summary>
        /// Initialises a new instance of the Journal class with mime context.
        /// </summary>
        /// <param name="mimeContent"></param>
        public Journal(MimeContent mimeContent)
        {
            // Does not chain to the parameterless constructor, so ItemClass is not set to
            // IPM.Activity here.
            this.mimeContent = mimeContent;
        }

        /// <summary>
        /// Copies each field from an existing item; lists such as recipients, companies and
        /// contacts are shared with that item, not copied.
        /// </summary>
        internal Journal(Item item)
        {
            internetMessageId = item.internetMessageId;
            references = item.references;

            dateTimeCreated = item.dateTimeCreated;
            dateTimeReceived = item.dateTimeReceived;
            mimeContent = item.mimeContent;
            toRecipients = item.toRecipients;
            subject = item.subject;
            sensitivity = item.sensitivity;
            body = item.body;
            ccRecipients = item.ccRecipients;
            bccRecipients = item.bccRecipients;
            displayCc = item.displayCc;
            displayTo = item.displayTo;
            importance = item.importance;
            inReplyTo = item.inReplyTo;
            isRead = item.isRead;
            isDraft = item.isDraft;
            isDeliveryReceiptRequested = item.isDeliveryReceiptRequested;
            isReadReceiptRequested = item.isReadReceiptRequested;
            flagStatus = item.flagStatus;
            flagDueDate = item.flagDueDate;
            replyTo = item.replyTo;
            extendedProperties = item.extendedProperties;
            displayName = item.displayName;
            comment = item.comment;
            startTime = item.startTime;
            endTime = item.endTime;
            type = item.type;
            typeDescription = item.typeDescription;
            duration = item.duration;
            companies = item.companies;
            contacts = item.contacts;
            isPrivate = item.isPrivate;
            commonStartTime = item.commonStartTime;
            commonEndTime = item.commonEndTime;
        }

        /// <summary>
        /// Journal fields that have no element of their own are written as extended properties; an
        /// unset value is left out.
        /// </summary>
        internal override string ToXml()
        {
            string value = "<t:Item>";

            if (mimeContent != null)
            {
                value = value + mimeContent.ToXml();
            }

            if (internetMessageId != null)
            {
                value = value + "<t:InternetMessageId>" + XmlUtil.CreateValidXmlTagValue(internetMessageId) + "</t:InternetMessageId>";
            }

            if (subject != null)
            {
                value = value + "<t:Subject>" + XmlUtil.CreateValidXmlTagValue(subject) + "</t:Subject>";
            }

            if (sensitivity != Sensitivity.None)
            {
                value = value + "<t:Sensitivity>" + EnumUtil.ParseSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                value = value + body.ToXml();
            }

            // The list must not be null; null entries inside it are skipped, so an all-null list
            // still writes an empty ReplyTo element.
            if (replyTo.Count > 0)
            {
                value = value + "<t:ReplyTo>";

                for (int i = 0; i < replyTo.Count; i++)
                {
                    if (replyTo[i] != null)
                    {
                        value = value + "<t:Mailbox>" + "<t:EmailAddress>" + XmlUtil.CreateValidXmlTagValue(replyTo[i]) + "</t:EmailAddress>" + "</t:Mailbox>";
                    }    
                }

                value = value + "</t:ReplyTo>";
            }

            if (importance != Importance.None)
            {
                value = value + "<t:Importance>" + EnumUtil.ParseImportance(importance) + "</t:Importance>";
            }

            if (displayName != null)
            {
                // Display name and comment are sent as MAPI properties through ExtendedProperty
                // rather than as elements.
                ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                value = value + displayNameProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                value = value + commentProperty.ToString();
            }

            // DateTime.MinValue marks an unset time, so only later values are written.
            if (startTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty startTimeProperty = new ExtendedProperty(JournalPropertyPath.StartTime, startTime);
                value = value + startTimeProperty.ToString();
            }

            if (endTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty endTimeProperty = new ExtendedProperty(JournalPropertyPath.EndTime, endTime);
                value = value + endTimeProperty.ToString();
            }

            if (type != null)
            {
                // Type and type description go through XmlUtil here before being handed to
                // ExtendedProperty.
                ExtendedProperty typeProperty = new ExtendedProperty(JournalPropertyPath.Type, XmlUtil.CreateValidXmlTagValue(type));
                value = value + typeProperty.ToString();
            }

            if (typeDescription != null)
            {
                ExtendedProperty typeDescriptionProperty = new ExtendedProperty(JournalPropertyPath.TypeDescription, XmlUtil.CreateValidXmlTagValue(typeDescription));
                value = value + typeDescriptionProperty.ToString();
            }

            // Zero or negative minutes are not sent; the value is widened to long for the
            // property.
            if (duration > 0)
            {
                ExtendedProperty durationProperty = new ExtendedProperty(JournalPropertyPath.Duration, (long)duration);
                value = value + durationProperty.ToString();
            }

            // Companies and contacts must not be null; empty lists are left out.
            if (companies.Count > 0)
            {
                ExtendedProperty companiesProperty = new ExtendedProperty(JournalPropertyPath.Companies, companies);
                value = value + companiesProperty.ToString();
            }

            if (contacts.Count > 0)
            {
                ExtendedProperty contactsProperty = new ExtendedProperty(JournalPropertyPath.Contacts, contacts);
                value = value + contactsProperty.ToString();
            }

            // Only true is ever sent; false is left out.
            if (isPrivate != false)
            {
                ExtendedProperty isPrivateProperty = new ExtendedProperty(JournalPropertyPath.IsPrivate, "true");
                value = value + isPrivateProperty.ToString();
            }

            if (commonStartTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty commonStartTimeProperty = new ExtendedProperty(JournalPropertyPath.CommonStartTime, commonStartTime);
                value = value + commonStartTimeProperty.ToString();
            }

            if (commonEndTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty commonEndTimeProperty = new ExtendedProperty(JournalPropertyPath.CommonEndTime, commonEndTime);
                value = value + commonEndTimeProperty.ToString();
            }

            // Caller-added extended properties come after the journal-specific ones, so a
            // duplicate property would appear twice.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                value = value + extendedProperties[i].ToString();
            }

            if (categories != null)
            {
                value = value + categories.ToString("t");
            }

            if (from != null)
            {
                value = value + from.ToString("From");
            }

            if (sender != null)
            {
                value = value + sender.ToString("Sender");
            }

            if (dateTimeSent.CompareTo(DateTime.MinValue) > 0)
            {
                // Converted to UTC and formatted with the invariant culture so the digits and
                // separators do not depend on the local settings; for example, a local time is
                // moved to its UTC equivalent first.
                value = value + "<t:DateTimeSent>" + dateTimeSent.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "Z" + "</t:DateTimeSent>";
            }

            value = value + "</t:Item>";

            return value;
        }

        /// <summary>
        /// Returns string representation of the object. If the object subject is set returns subject, if the subject is null returns object class.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Falls back to the base class text when no subject is set.
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets or sets a date that indicates when the journal started.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// Gets or sets a date that indicates when the journal ended. 
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Gets or sets a type of journal. 
        /// </summary>
        public string Type
        {
            get {
                return type;
            }
            set {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the type description of the journal.
        /// </summary>
        public string TypeDescription
        {
            get { return typeDescription; }
            set { typeDescription = value; }
        }

        /// <summary>
        /// Gets or sets the duration of the journal in minutes.
        /// </summary>
        public int Duration
        {
            // Values of zero or less are kept here but are not written by ToXml.
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Gets  a list of the the company to which the journal activity is related.
        /// </summary>
        public IList<string> Companies
        {
            // No setter; the list is changed in place and must stay non-null for ToXml.
            get { return companies; }
        }

        /// <summary>
        /// Gets a list of the contacts to which the journal activity is related.
        /// </summary>
        public IList<string> Contacts
        {
            get { return contacts; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the journal is private.
        /// </summary>
        public bool IsPrivate
        {
            get { return isPrivate; }
            set { isPrivate = value; }
        }

        /// <summary>
        /// Gets or sets a date that indicates when the journal started to the sender's current time zone.
        /// </summary>
        public DateTime CommonStartTime
        {
            get { return commonStartTime; }
            set { commonStartTime = value; }
        }

        /// <summary>
        /// Gets or sets a date that indicates when the journal ended to the sender's current time zone
        /// </summary>
        public DateTime CommonEndTime
        {
            get { return commonEndTime; }
            set { commonEndTime = value; }
        }
    }
}
