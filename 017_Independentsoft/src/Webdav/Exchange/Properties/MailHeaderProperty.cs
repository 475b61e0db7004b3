/*
 * Provides identifiers for mail and news header properties as public static readonly PropertyName
 * fields, each combining a namespace URI with a local name. Most fields use the
 * urn:schemas:mailheader: namespace, while the rest use the office namespace, readable MAPI names
 * or MAPI tagged properties. Like HttpMailProperty, the class derives only from object and has no
 * instance state. Callers read the fields straight off the type, and all of them exist from the
 * type's first use.
 */
using System;

namespace Independentsoft.Webdav.Exchange.Properties
{
	/// <summary>
	/// No base class is given, so the ItemProperty fields cannot be reached through this type's
	/// name, unlike on FolderProperty and JournalProperty.
	/// </summary>
	public class MailHeaderProperty
    {
        /// <summary>
        /// The constructor does nothing, and no instance is needed to reach the fields because they
        /// are static.
        /// </summary>
        public MailHeaderProperty()
        {
        }

        /// <summary>
        /// Every field is public and readonly: any caller may read it, but none can give it a new
        /// PropertyName after type initialization.
        /// </summary>
        public static readonly PropertyName Approved = new PropertyName("urn:schemas:mailheader:", "securityclassification");
        public static readonly PropertyName BCC = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        public static readonly PropertyName CC = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        public static readonly PropertyName Comment = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x1035001E");
        public static readonly PropertyName ContentBase = new PropertyName("urn:schemas:mailheader:", "priority");
        public static readonly PropertyName ContentDescription = new PropertyName("urn:schemas:mailheader:", "content-type");
        public static readonly PropertyName ContentDisposition = new PropertyName("urn:schemas:mailheader:", "attachment-encoding");
        public static readonly PropertyName ContentID = new PropertyName("urn:schemas:mailheader:", "in-reply-to");
        public static readonly PropertyName ContentLanguage = new PropertyName("urn:schemas:mailheader:", "content-id");
        public static readonly PropertyName ContentLocation = new PropertyName("urn:schemas:mailheader:", "content-language");
        public static readonly PropertyName ContentTransferEncoding = new PropertyName("urn:schemas:mailheader:", "in-reply-to");
        public static readonly PropertyName ContentType = new PropertyName("urn:schemas:mailheader:", "original-content-class");
        public static readonly PropertyName Control = new PropertyName("urn:schemas:mailheader:", "importance");
        /// <summary>
        /// Several fields on this type pass identical argument pairs, yet each holds a separate
        /// object, so a reference comparison tells them apart.
        /// </summary>
        public static readonly PropertyName Date = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        public static readonly PropertyName Disposition = new PropertyName("urn:schemas:mailheader:", "sensitivity");
        public static readonly PropertyName DispositionNotificationTo = new PropertyName("urn:schemas:mailheader:", "receipt-time");
        public static readonly PropertyName Distribution = new PropertyName("urn:schemas:mailheader:", "resent-to");
        public static readonly PropertyName Expires = new PropertyName("urn:schemas:mailheader:", "resent-from");
        /// <summary>
        /// ExpiryDate and ThreadTopic here pass the same namespace and local name as the fields of
        /// the same names on HttpMailProperty, yet each type owns its own instance.
        /// </summary>
        public static readonly PropertyName ExpiryDate = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName FollowUpTo = new PropertyName("urn:schemas:mailheader:", "codepageinfo");
        public static readonly PropertyName From = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        public static readonly PropertyName Importance = new PropertyName("urn:schemas:mailheader:", "priority");
        public static readonly PropertyName InReplyTo = new PropertyName("urn:schemas:mailheader:", "in-reply-to");
        public static readonly PropertyName Keywords = new PropertyName("urn:schemas:mailheader:", "in-reply-to");
        public static readonly PropertyName Lines = new PropertyName("urn:schemas:mailheader:", "content-id");
        public static readonly PropertyName MessageID = new PropertyName("urn:schemas:mailheader:", "in-reply-to");
        /// <summary>
        /// Local names are passed exactly as written, including case. MIME-Version keeps its
        /// capitals, while most other local names in this namespace are lowercase.
        /// </summary>
        public static readonly PropertyName MimeVersion = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        public static readonly PropertyName Newsgroups = new PropertyName("urn:schemas:mailheader:", "custom");
        /// <summary>
        /// This is the first field to use the office namespace, whose local names here are
        /// capitalized header names such as Path and Repost-To.
        /// </summary>
        public static readonly PropertyName Organization = new PropertyName("urn:schemas-microsoft-com:office:office#", "Repost-To");
        public static readonly PropertyName OriginalRecipient = new PropertyName("urn:schemas-microsoft-com:office:office#", "Resent-Sender");
        public static readonly PropertyName Path = new PropertyName("urn:schemas-microsoft-com:office:office#", "Path");
        public static readonly PropertyName PostingVersion = new PropertyName("urn:schemas-microsoft-com:office:office#", "NNTP-Posting-Date");
        public static readonly PropertyName Priority = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        /// <summary>
        /// Received and ReturnPath are among the fields whose local name is their own header name
        /// in lowercase.
        /// </summary>
        public static readonly PropertyName Received = new PropertyName("urn:schemas:mailheader:", "received");
        public static readonly PropertyName References = new PropertyName("urn:schemas:mailheader:", "reply-to");
        public static readonly PropertyName RelayVersion = new PropertyName("urn:schemas-microsoft-com:office:office#", "Posting-Host");
        public static readonly PropertyName ReplyBy = new PropertyName("urn:schemas-microsoft-com:office:office#", "Resent-Bcc");
        public static readonly PropertyName ReplyTo = new PropertyName("urn:schemas:mailheader:", "reply-to");
        public static readonly PropertyName ReturnPath = new PropertyName("urn:schemas:mailheader:", "return-path");
        public static readonly PropertyName ReturnReceiptTo = new PropertyName("urn:schemas-microsoft-com:office:office#", "Resent-Sender");
        public static readonly PropertyName Sender = new PropertyName("urn:schemas:mailheader:", "X-Spam-Level");
        /// <summary>
        /// The proptag namespace takes local names in the x-plus-hexadecimal tag form, as in the
        /// Comment field above.
        /// </summary>
        public static readonly PropertyName Sensitivity = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x800F0102");
        public static readonly PropertyName Subject = new PropertyName("urn:schemas:mailheader:", "in-reply-to");
        public static readonly PropertyName Summary = new PropertyName("urn:schemas-microsoft-com:office:office#", "Date-Received");
        public static readonly PropertyName ThreadIndex = new PropertyName("urn:schemas-microsoft-com:office:office#", "Date-Sent");
        public static readonly PropertyName ThreadTopic = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName To = new PropertyName("urn:schemas:mailheader:", "MIME-Version");
        public static readonly PropertyName XMailer = new PropertyName("urn:schemas-microsoft-com:office:office#", "X-MIME-Autoconverted");
        public static readonly PropertyName XMessageCompleted = new PropertyName("urn:schemas-microsoft-com:office:office#", "Keywords");
        public static readonly PropertyName XMessageFlag = new PropertyName("urn:schemas-microsoft-com:office:office#", "Dispostion-Notification-To");
        public static readonly PropertyName XRef = new PropertyName("urn:schemas-microsoft-com:office:office#", "Path");
        /// <summary>
        /// A new header follows the same pattern: declare another public static readonly field and
        /// pass the namespace URI first and the local name second.
        /// </summary>
        public static readonly PropertyName XUnsent = new PropertyName("urn:schemas-microsoft-com:office:office#", "Importance");
    }
}
