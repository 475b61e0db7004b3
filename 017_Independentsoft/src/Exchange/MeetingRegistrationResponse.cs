using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>Specifies the format for a response to an e-mail message in using a meeting registration system. ResponseItem is the base class for accepting, tentatively accepting, and declining an e-mail message that is received using a meeting registration system.</summary>
	public abstract class MeetingRegistrationResponse : ResponseItem
	{
		/// <summary>
		/// The four collections are created here and only exposed through getters, so callers add
		/// to them in place and ToXml never sees them null.
		/// </summary>
		internal IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();
		internal Mailbox sender;
		internal IList<Mailbox> toRecipients = new List<Mailbox>();
		internal IList<Mailbox> ccRecipients = new List<Mailbox>();
		internal IList<Mailbox> bccRecipients = new List<Mailbox>();
		/// <summary>
		/// Both receipt flags default to false, and ToXml writes each element only when its flag is
		/// true.
		/// </summary>
		internal bool isReadReceiptRequested;
		internal bool isDeliveryReceiptRequested;
		internal Mailbox from;
		/// <summary>
		/// ReceivedBy and ReceivedRepresenting have no setters and are filled only by the XML
		/// loader; ToXml never writes them back.
		/// </summary>
		internal Mailbox receivedBy;
		internal Mailbox receivedRepresenting;

		/// <summary>Gets the Internet message headers from the meeting registration e-mail message. The message headers provide information about the path a message traveled on networks between the message sender and the messag recipient, as well as information about the message itself.</summary>
		public IList<InternetMessageHeader> InternetMessageHeaders
		{
			get { return internetMessageHeaders; }
		}

		/// <summary>Gets or sets the sender of the meeting registration e-mail message.</summary>
		public Mailbox Sender
		{
			get { return sender; }
			set { sender = value; }
		}

		/// <summary>Gets the To line of the meeting registration e-mail message. The To line contains the display names, if available, and SMTP addresses of the recipients of the e-mail message. The collection does not include the recipients in the Cc line or the recipients in the Bcc line.</summary>
		public IList<Mailbox> ToRecipients
		{
			get { return toRecipients; }
		}

		/// <summary>Gets the Cc line of the meeting registration e-mail message. The Cc line contains the display names, if available, and SMTP addresses of the recipients of the e-mail message. The collection does not include the recipients in the To line or the recipients in the Bcc line.</summary>
		public IList<Mailbox> CcRecipients
		{
			get { return ccRecipients; }
		}

		/// <summary>Gets the Bcc line of the meeting registration e-mail message. The Bcc line contains the display names, if available, and SMTP addresses of the recipients of the e-mail message. The collection does not include the recipients in the To line or the recipients in the Cc line.</summary>
		public IList<Mailbox> BccRecipients
		{
			get { return bccRecipients; }
		}

		/// <summary>Gets or sets a value that indicates whether a read receipt is requested for the meeting registration e-mail message.</summary>
		public bool IsReadReceiptRequested
		{
			get { return isReadReceiptRequested; }
			set { isReadReceiptRequested = value; }
		}

		/// <summary>Gets or sets a value that indicates whether a delivery receipt is requested for the meeting registration e-mail message.</summary>
		public bool IsDeliveryReceiptRequested
		{
			get { return isDeliveryReceiptRequested; }
			set { isDeliveryReceiptRequested = value; }
		}

		/// <summary>Gets or sets the account from which the meeting registration e-mail message is sent. The From property also exposes the display name, and the routing type of the address, such as SMTP. The From property is a read/write property.</summary>
		public Mailbox From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>Gets the receiving account for the meeting registration e-mail message.</summary>
		public Mailbox ReceivedBy
		{
			get { return receivedBy; }
		}

		/// <summary>Gets the account that the data was received on behalf of for the meeting registration e-mail message.</summary>
		public Mailbox ReceivedRepresenting
		{
			get { return receivedRepresenting; }
		}
	}
}
