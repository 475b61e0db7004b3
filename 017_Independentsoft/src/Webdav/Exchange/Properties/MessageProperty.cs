using System;

namespace Independentsoft.Webdav.Exchange.Properties
{
	/// <summary>
	/// Derives from ItemProperty and declares only static constants. Any accessible static fields
	/// on ItemProperty can also be reached through the MessageProperty name.
	/// </summary>
	public class MessageProperty : ItemProperty
	{
		/// <summary>
		/// Bare names like this one carry no namespace prefix, unlike the urn: and http: names
		/// below, and are passed to PropertyName exactly as written.
		/// </summary>
		public static readonly PropertyName Approved                     = new PropertyName("Approved", MAPIType.PT_TSTRING);
		public static readonly PropertyName AttachmentFileName           = new PropertyName("AttachmentFileName", MAPIType.PT_UNICODE );
		/// <summary>
		/// Bcc and BccUnicode pass the identical office-namespace name and differ only in the
		/// MAPIType argument. The same pattern recurs for Cc, Date, From, ReplyTo, Sender, the
		/// subject pair, ThreadTopic and To, so a caller picks the string type by picking the
		/// field.
		/// </summary>
		public static readonly PropertyName Bcc                          = new PropertyName("urn:schemas-microsoft-com:office:office#Bcc", MAPIType.PT_TSTRING);
		public static readonly PropertyName BccUnicode					 = new PropertyName("urn:schemas-microsoft-com:office:office#Bcc", MAPIType.PT_UNICODE );
		public static readonly PropertyName Cc                           = new PropertyName("urn:schemas-microsoft-com:office:office#Cc", MAPIType.PT_TSTRING);
		public static readonly PropertyName CcUnicode                    = new PropertyName("urn:schemas-microsoft-com:office:office#Cc", MAPIType.PT_UNICODE );
		/// <summary>
		/// The identifier MailComment does not match the header it names (comments).
		/// MailContentClass, MailContentLanguage, MailContentType and MailKeywords likewise add a
		/// Mail prefix that their URNs lack, so the identifier is not a reliable guide to the
		/// string it carries.
		/// </summary>
		public static readonly PropertyName MailComment                  = new PropertyName("urn:schemas:mailheader:comments", MAPIType.PT_TSTRING);
		public static readonly PropertyName ContentBase                  = new PropertyName("urn:schemas:mailheader:content-base", MAPIType.PT_TSTRING);
		public static readonly PropertyName MailContentClass             = new PropertyName("urn:schemas:mailheader:content-class", MAPIType.PT_TSTRING);
		public static readonly PropertyName ContentDescription           = new PropertyName("urn:schemas:mailheader:content-description", MAPIType.PT_TSTRING);
		public static readonly PropertyName ContentDisposition           = new PropertyName("urn:schemas:mailheader:content-disposition", MAPIType.PT_TSTRING);
		/// <summary>
		/// ContentDispositionType and ContentMediaType use PT_UNICODE, while the neighbouring
		/// mailheader content fields use PT_TSTRING. Changing a type here changes what PropertyName
		/// receives for every caller of that field.
		/// </summary>
		public static readonly PropertyName ContentDispositionType       = new PropertyName("urn:schemas:mailheader:content-disposition-type", MAPIType.PT_UNICODE );
		public static readonly PropertyName ContentID                    = new PropertyName("urn:schemas:mailheader:content-id", MAPIType.PT_TSTRING);
		public static readonly PropertyName MailContentLanguage          = new PropertyName("urn:schemas:mailheader:content-language", MAPIType.PT_TSTRING);
		public static readonly PropertyName ContentLocation              = new PropertyName("urn:schemas:mailheader:content-location", MAPIType.PT_TSTRING);
		public static readonly PropertyName ContentMediaType             = new PropertyName("urn:schemas:mailheader:content-media-type", MAPIType.PT_UNICODE );
		public static readonly PropertyName ContentTransferEncoding      = new PropertyName("urn:schemas:mailheader:content-transfer-encoding", MAPIType.PT_TSTRING);
		public static readonly PropertyName MailContentType              = new PropertyName("urn:schemas:mailheader:content-type", MAPIType.PT_TSTRING);
		public static readonly PropertyName Control                      = new PropertyName("Control", MAPIType.PT_TSTRING);
		public static readonly PropertyName DateUnicode                  = new PropertyName("urn:schemas:mailheader:date", MAPIType.PT_UNICODE );
		public static readonly PropertyName Date                         = new PropertyName("urn:schemas:mailheader:date", MAPIType.PT_TSTRING);
		/// <summary>
		/// These three httpmail names are paired only with PT_UNICODE in this class and have no
		/// PT_TSTRING twin.
		/// </summary>
		public static readonly PropertyName DateReceived                 = new PropertyName("urn:schemas:httpmail:datereceived", MAPIType.PT_UNICODE);
		public static readonly PropertyName DisplayCc                    = new PropertyName("urn:schemas:httpmail:displaycc", MAPIType.PT_UNICODE);
		public static readonly PropertyName DisplayTo                    = new PropertyName("urn:schemas:httpmail:displayto", MAPIType.PT_UNICODE);
		public static readonly PropertyName Disposition                  = new PropertyName("Disposition", MAPIType.PT_TSTRING);
		/// <summary>
		/// This is a bare name with PT_TSTRING. RequestDeliveryReport further down uses a lowercase
		/// mailheader URN ending in disposition-notification-to, with PT_BOOLEAN.
		/// </summary>
		public static readonly PropertyName DispositionNotificationTo    = new PropertyName("Disposition-Notification-To", MAPIType.PT_TSTRING);
		public static readonly PropertyName Distribution                 = new PropertyName("Distribution", MAPIType.PT_TSTRING);
		public static readonly PropertyName Expires                      = new PropertyName("Expires", MAPIType.PT_TSTRING);
		public static readonly PropertyName ExpiryDate                   = new PropertyName("urn:schemas:mailheader:expiry-date", MAPIType.PT_TSTRING);
		public static readonly PropertyName FlagCompleted				 = new PropertyName("urn:schemas:httpmail:flagcompleted", MAPIType.PT_UNICODE);
		public static readonly PropertyName FollowUpTo					 = new PropertyName("Followup-To", MAPIType.PT_TSTRING);
		public static readonly PropertyName FromUnicode                  = new PropertyName("urn:schemas:mailheader:from", MAPIType.PT_UNICODE );
		public static readonly PropertyName From                         = new PropertyName("urn:schemas:mailheader:from", MAPIType.PT_TSTRING);
		public static readonly PropertyName FromEmail                    = new PropertyName("urn:schemas:httpmail:fromemail", MAPIType.PT_UNICODE);
		public static readonly PropertyName FromName                     = new PropertyName("urn:schemas:httpmail:fromname", MAPIType.PT_UNICODE);
		/// <summary>
		/// HasAttachment, Importance and Priority are addressed by property-tag URIs rather than
		/// header names, and the hex tag inside the string must be kept exactly as written.
		/// ImportanceLevel and PriorityLevel reuse the same URIs, paired with PT_TSTRING instead of
		/// PT_UNICODE.
		/// </summary>
		public static readonly PropertyName HasAttachment				 = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x0E1B000B", MAPIType.PT_UNICODE);
		public static readonly PropertyName Importance					 = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x00170003", MAPIType.PT_UNICODE);
		public static readonly PropertyName ImportanceLevel              = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x00170003"               , MAPIType.PT_TSTRING);
		public static readonly PropertyName InReplyTo                    = new PropertyName("urn:schemas:mailheader:in-reply-to", MAPIType.PT_UNICODE );
		public static readonly PropertyName MailKeywords                 = new PropertyName("urn:schemas:mailheader:keywords", MAPIType.PT_TSTRING);
		public static readonly PropertyName Lines                        = new PropertyName("Lines", MAPIType.PT_TSTRING);
		public static readonly PropertyName MessageID                    = new PropertyName("urn:schemas:mailheader:message-id", MAPIType.PT_TSTRING);
		public static readonly PropertyName MessageFlag                  = new PropertyName("urn:schemas:httpmail:messageflag", MAPIType.PT_UNICODE);
		public static readonly PropertyName MimeVersion					 = new PropertyName("urn:schemas:mailheader:mime-version", MAPIType.PT_TSTRING);
		public static readonly PropertyName Newsgroups					 = new PropertyName("Newsgroups", MAPIType.PT_TSTRING);
		/// <summary>
		/// NormalizedSubject and TextDescription sit under the exchange URI namespace rather than
		/// mailheader or httpmail.
		/// </summary>
		public static readonly PropertyName NormalizedSubject            = new PropertyName("http://schemas.microsoft.com/exchange/normalizedsubject", MAPIType.PT_UNICODE );
		public static readonly PropertyName Organization                 = new PropertyName("Organization", MAPIType.PT_TSTRING);
		public static readonly PropertyName OriginalRecipient			 = new PropertyName("Original-Recipient", MAPIType.PT_TSTRING);
		public static readonly PropertyName Path						 = new PropertyName("Path", MAPIType.PT_TSTRING);
		public static readonly PropertyName PostingVersion				 = new PropertyName("Posting-Version", MAPIType.PT_TSTRING);
		public static readonly PropertyName Priority					 = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x0026000B", MAPIType.PT_UNICODE);
		public static readonly PropertyName PriorityLevel                = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x0026000B", MAPIType.PT_TSTRING);
		public static readonly PropertyName Received					 = new PropertyName("urn:schemas:mailheader:received", MAPIType.PT_TSTRING);
		public static readonly PropertyName References                   = new PropertyName("urn:schemas:mailheader:references", MAPIType.PT_TSTRING);
		public static readonly PropertyName RelayVersion                 = new PropertyName("Relay-Version", MAPIType.PT_TSTRING);
		public static readonly PropertyName ReplyBy                      = new PropertyName("Reply-By", MAPIType.PT_TSTRING);
		/// <summary>
		/// ReplyByDate differs from ReplyBy only by passing PT_UNICODE for the same bare Reply-By
		/// name.
		/// </summary>
		public static readonly PropertyName ReplyByDate                  = new PropertyName("Reply-By", MAPIType.PT_UNICODE );
		public static readonly PropertyName ReplyTo                      = new PropertyName("urn:schemas:mailheader:reply-to", MAPIType.PT_TSTRING);
		public static readonly PropertyName ReplyToUnicode               = new PropertyName("urn:schemas:mailheader:reply-to", MAPIType.PT_UNICODE );
		public static readonly PropertyName ReturnPath					 = new PropertyName("urn:schemas:mailheader:return-path", MAPIType.PT_TSTRING);
		/// <summary>
		/// ReturnReceiptTo uses a property-tag URI with PT_TSTRING. RequestNondeliveryReport below
		/// uses a urn:schemas:header name with PT_BOOLEAN instead.
		/// </summary>
		public static readonly PropertyName ReturnReceiptTo				 = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x0025001F", MAPIType.PT_TSTRING);
		public static readonly PropertyName SaveDestination              = new PropertyName("urn:schemas:httpmail:savedestination", MAPIType.PT_UNICODE);
		public static readonly PropertyName SaveInSent                   = new PropertyName("urn:schemas:httpmail:saveinsent", MAPIType.PT_UNICODE);
		public static readonly PropertyName Sender						 = new PropertyName("urn:schemas:mailheader:sender", MAPIType.PT_TSTRING);
		public static readonly PropertyName SenderUnicode                = new PropertyName("urn:schemas:mailheader:sender", MAPIType.PT_UNICODE );
		public static readonly PropertyName SenderEmail                  = new PropertyName("urn:schemas:httpmail:senderemail", MAPIType.PT_UNICODE);
		public static readonly PropertyName SenderName                   = new PropertyName("urn:schemas:httpmail:sendername", MAPIType.PT_UNICODE);
		/// <summary>
		/// The subject pair does not follow the Unicode-suffix naming used elsewhere. AsciiSubject
		/// is the PT_TSTRING variant and UnicodeSubject the PT_UNICODE one.
		/// </summary>
		public static readonly PropertyName AsciiSubject                 = new PropertyName("urn:schemas:mailheader:subject", MAPIType.PT_TSTRING);
		public static readonly PropertyName UnicodeSubject               = new PropertyName("urn:schemas:mailheader:subject", MAPIType.PT_UNICODE );
		/// <summary>
		/// Submitted uses the httpmail read name with PT_UNICODE. ReadReceipt near the end reuses
		/// that same name with PT_BOOLEAN, so the two fields differ only by type.
		/// </summary>
		public static readonly PropertyName Submitted                    = new PropertyName("urn:schemas:httpmail:read", MAPIType.PT_UNICODE);
		public static readonly PropertyName Summary                      = new PropertyName("Summary", MAPIType.PT_TSTRING);
		public static readonly PropertyName TextDescription              = new PropertyName("http://schemas.microsoft.com/exchange/textdescription", MAPIType.PT_UNICODE );
		public static readonly PropertyName ThreadIndex					 = new PropertyName("Thread-Index", MAPIType.PT_TSTRING);
		/// <summary>
		/// ThreadTopic and ThreadTopicUnicode use a lowercase bare name, while Thread-Index above
		/// is capitalised. Each string is kept exactly as typed.
		/// </summary>
		public static readonly PropertyName ThreadTopic                  = new PropertyName("thread-topic", MAPIType.PT_TSTRING);
		public static readonly PropertyName ThreadTopicUnicode           = new PropertyName("thread-topic", MAPIType.PT_UNICODE );
		public static readonly PropertyName To                           = new PropertyName("urn:schemas:mailheader:to", MAPIType.PT_TSTRING);
		public static readonly PropertyName ToUnicode                    = new PropertyName("urn:schemas:mailheader:to", MAPIType.PT_UNICODE );
		/// <summary>
		/// The X- header names below are bare PT_TSTRING names, like the other entries without a
		/// URN or URI.
		/// </summary>
		public static readonly PropertyName XMailer                      = new PropertyName("X-Mailer", MAPIType.PT_TSTRING);
		public static readonly PropertyName XMessageCompleted            = new PropertyName("X-Message-Completed", MAPIType.PT_TSTRING);
		public static readonly PropertyName XMessageFlag                 = new PropertyName("X-Message-Flag", MAPIType.PT_TSTRING);
		public static readonly PropertyName XUnsent                      = new PropertyName("X-Unsent", MAPIType.PT_TSTRING);
		public static readonly PropertyName XRef                         = new PropertyName("XRef", MAPIType.PT_TSTRING);		
		/// <summary>
		/// The last five fields are the only uses of PT_BOOLEAN and PT_MV_STRING in this class;
		/// every earlier field uses PT_TSTRING or PT_UNICODE.
		/// </summary>
		public static readonly PropertyName ReadReceipt                  = new PropertyName("urn:schemas:httpmail:read", MAPIType.PT_BOOLEAN);
		public static readonly PropertyName RequestDeliveryReport        = new PropertyName("urn:schemas:mailheader:disposition-notification-to", MAPIType.PT_BOOLEAN);
		public static readonly PropertyName RequestNondeliveryReport     = new PropertyName("urn:schemas:header:return-receipt-to", MAPIType.PT_BOOLEAN);
		/// <summary>
		/// VotingOptions and VotingResponse are built from identical name and type arguments.
		/// </summary>
		public static readonly PropertyName VotingOptions				 = new PropertyName("urn:schemas:mailheader:x-microsoft-tnefcorrelationkey", MAPIType.PT_MV_STRING);
		public static readonly PropertyName VotingResponse				 = new PropertyName("urn:schemas:mailheader:x-microsoft-tnefcorrelationkey", MAPIType.PT_MV_STRING);
	}
}
