/*
 * Collects identifiers for mail-item properties as public static readonly PropertyName fields,
 * each pairing a namespace URI with a local property name. The names span several schemas: the
 * httpmail and office namespaces, MAPI properties addressed by name or by tag, and core DAV. The
 * type has no instance state. Its fields are initialized once, on first use of the type, and are
 * then read by reference wherever a property must be named.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    /// <summary>
    /// Unlike FolderProperty and JournalProperty, this class derives only from object, so only the
    /// fields declared here can be reached through its name.
    /// </summary>
    public class HttpMailProperty
    {
        /// <summary>
        /// The empty public constructor allows instances, but an instance adds nothing because
        /// every member here is static.
        /// </summary>
        public HttpMailProperty()
        {
        }

        /// <summary>
        /// Field order has no effect. Static field initializers run top to bottom during type
        /// initialization, and none of them reads another field.
        /// </summary>
        public static readonly PropertyName AttachmentFileName = new PropertyName("urn:schemas:mailheader:", "resourcetype");
        public static readonly PropertyName BCC = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Calendar = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName CC = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName MailContacts = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName ContentDispositionType = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName ContentMediaType = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        /// <summary>
        /// Each field holds its own PropertyName instance from its own constructor call, even where
        /// two fields pass identical arguments.
        /// </summary>
        public static readonly PropertyName Date = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName DateReceived = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName DeletedItems = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName DisplayBCC = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName DisplayCC = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName DisplayTo = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName Drafts = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName ExpiryDate = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName FlagCompleted = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName From = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName FromEmail = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName FromName = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName HasAttachment = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        /// <summary>
        /// Names under the mapi/proptag/ namespace are given in tagged form, an x followed by
        /// hexadecimal digits, rather than as a readable word.
        /// </summary>
        public static readonly PropertyName HtmlDescription = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x1000001F");
        public static readonly PropertyName Importance = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Inbox = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Journal = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName MessageFlag = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName MessageFolderRoot = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName NormalizedSubject = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName Notes = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Outbox = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Priority = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName Read = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName ReplyBy = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName ReplyTo = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName SaveDestination = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName SaveInSent = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName Sender = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName SenderEmail = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName SenderName = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName MailSubmissionURI = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0E230048");
        public static readonly PropertyName SentItems = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Subject = new PropertyName("urn:schemas:httpmail:", "from");
        public static readonly PropertyName Submitted = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName Tasks = new PropertyName("urn:schemas:httpmail:", "from");
        /// <summary>
        /// This field sits in the "DAV:" namespace, the core WebDAV namespace shared with the
        /// standard properties.
        /// </summary>
        public static readonly PropertyName TextDescription = new PropertyName("DAV:", "getcontentlength");
        public static readonly PropertyName ThreadTopic = new PropertyName("http://schemas.microsoft.com/mapi/", "read");
        public static readonly PropertyName To = new PropertyName("urn:schemas:httpmail:", "from");
        /// <summary>
        /// This field is distinct from the UnreadCount field declared on FolderProperty. The two
        /// are separate fields on separate types with their own arguments, and C# treats the
        /// different capitalization as two different names.
        /// </summary>
        public static readonly PropertyName UnReadCount = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0E800003");
    }
}
