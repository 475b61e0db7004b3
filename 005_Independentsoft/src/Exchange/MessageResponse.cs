/*
 * Abstract base for reply-style response items. It holds three recipient lists, the read and
 * delivery receipt flags, a new body, and the sender and receiver mailboxes. The fields are
 * internal, so derived types and other code in the assembly can fill them directly. The recipient
 * lists start empty and are returned as they are, so callers add mailboxes to the returned lists.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public abstract class MessageResponse : ResponseItem
	{
		internal IList<Mailbox> to = new List<Mailbox>();
		internal IList<Mailbox> cc = new List<Mailbox>();
		internal IList<Mailbox> bcc = new List<Mailbox>();

		internal bool isReadReceiptRequested = false;
		internal bool isDeliveryReceiptRequested = false;
		/// <summary>
		/// Stays null until set through NewBody.
		/// </summary>
		internal Body body = null;
		internal Mailbox from = null;
		/// <summary>
		/// These two have no public setter, so only code inside the assembly can fill them.
		/// </summary>
		internal Mailbox receivedBy = null;
		internal Mailbox receivedRepresenting = null;

		#region public
		public IList<Mailbox> ToRecipients
		{
			get
			{
				return this.to;
			}
		}

		public IList<Mailbox> CcRecipients
		{
			get
			{
				return this.cc;
			}
		}

		public IList<Mailbox> BccRecipients
		{
			get
			{
				return this.bcc;
			}
		}

		public bool IsReadReceiptRequested
		{
			get
			{
				return this.isReadReceiptRequested;
			}
			set
			{
				this.isReadReceiptRequested = value;
			}
		}

		public bool IsDeliveryReceiptRequested
		{
			get
			{
				return this.isDeliveryReceiptRequested;
			}
			set
			{
				this.isDeliveryReceiptRequested = value;
			}
		}

		public Body NewBody
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
			}
		}

		public Mailbox From
		{
			get
			{
				return this.from;
			}
			set
			{
				this.from = value;
			}
		}

		public Mailbox ReceivedBy
		{
			get
			{
				return this.receivedBy;
			}
		}

		public Mailbox ReceivedRepresenting
		{
			get
			{
				return this.receivedRepresenting;
			}
		}
		#endregion
	}
}
