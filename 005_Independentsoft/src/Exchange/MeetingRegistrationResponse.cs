using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a meeting registration response item.
	/// </summary>
	public abstract class MeetingRegistrationResponse : ResponseItem
	{
		/// <summary>
		/// The header, recipient and attachment lists start empty and are only appended to, so
		/// serialization tests Count and never checks for null.
		/// </summary>
		internal IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();
		internal Mailbox sender;
		internal IList<Mailbox> toRecipients = new List<Mailbox>();
		internal IList<Mailbox> ccRecipients = new List<Mailbox>();
		internal IList<Mailbox> bccRecipients = new List<Mailbox>();
		/// <summary>
		/// Both receipt flags default to false, and false is never written to XML, so a reply never
		/// states an explicit false.
		/// </summary>
		internal bool isReadReceiptRequested;
		internal bool isDeliveryReceiptRequested;
		internal Mailbox from;
		/// <summary>
		/// ReceivedBy and ReceivedRepresenting have no setters; only parsing fills them, and
		/// ToStringSoap12 never writes them back.
		/// </summary>
		internal Mailbox receivedBy;
		internal Mailbox receivedRepresenting;

		/// <summary>
		/// Gets a list of internet message headers.
		/// </summary>
		public IList<InternetMessageHeader> InternetMessageHeaders
		{
			get
			{
				return internetMessageHeaders;
			}
		}

		/// <summary>
		/// Gets or sets sender mailbox.
		/// </summary>
		public Mailbox Sender
		{
			get
			{
				return sender;
			}

			set
			{
				sender = value;
			}
		}

		/// <summary>
		/// Gets a list of to recipients.
		/// </summary>
		public IList<Mailbox> ToRecipients
		{
			get
			{
				return toRecipients;
			}
		}

		/// <summary>
		/// Gets a list of cc recipients.
		/// </summary>
		public IList<Mailbox> CcRecipients
		{
			get
			{
				return ccRecipients;
			}
		}

		/// <summary>
		/// Gets a list of bcc recipients.
		/// </summary>
		public IList<Mailbox> BccRecipients
		{
			get
			{
				return bccRecipients;
			}
		}

		/// <summary>
		/// Gets or sets read receipt flag.
		/// </summary>
		public bool IsReadReceiptRequested
		{
			get
			{
				return isReadReceiptRequested;
			}

			set
			{
				isReadReceiptRequested = value;
			}
		}

		/// <summary>
		/// Gets or sets delivery receipt flag.
		/// </summary>
		public bool IsDeliveryReceiptRequested
		{
			get
			{
				return isDeliveryReceiptRequested;
			}

			set
			{
				isDeliveryReceiptRequested = value;
			}
		}

		/// <summary>
		/// Gets or sets from.
		/// </summary>
		public Mailbox From
		{
			get
			{
				return from;
			}

			set
			{
				from = value;
			}
		}

		/// <summary>
		/// Gets received by mailbox.
		/// </summary>
		public Mailbox ReceivedBy
		{
			get
			{
				return receivedBy;
			}
		}

		/// <summary>
		/// Gets received representing mailbox.
		/// </summary>
		public Mailbox ReceivedRepresenting
		{
			get
			{
				return receivedRepresenting;
			}
		}
	}
}
