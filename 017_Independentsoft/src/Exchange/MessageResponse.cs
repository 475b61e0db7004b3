using System.Xml.Schema;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Common recipient, body, sender and receipt settings for responses built from an existing
    /// message.
    /// </summary>
    public abstract class MessageResponse : ResponseItem 
    {
        /// <summary>
        /// The recipient lists start empty and have only getters, so callers add mailboxes to the
        /// lists rather than replacing them.
        /// </summary>
        internal IList<Mailbox> toRecipients = new List<Mailbox>();
        internal IList<Mailbox> ccRecipients = new List<Mailbox>();
        internal IList<Mailbox> bccRecipients = new List<Mailbox>();
        internal bool isReadReceiptRequested;
        internal bool isDeliveryReceiptRequested;
        /// <summary>
        /// Null until set, in which case the response has no new body of its own.
        /// </summary>
        internal Body newBody;
        internal Mailbox from;
        /// <summary>
        /// ReceivedBy and ReceivedRepresenting have no public setter and can be assigned only from
        /// within this assembly.
        /// </summary>
        internal Mailbox receivedBy;
        internal Mailbox receivedRepresenting;

        /// <summary>
        /// Gets a list of mailboxes that will receive the response.
        /// </summary>
        public IList<Mailbox> ToRecipients
        {
            get { return toRecipients; }
        }

        /// <summary>
        /// Gets a list of mailboxes that will be copied.
        /// </summary>
        public IList<Mailbox> CcRecipients
        {
            get { return ccRecipients; }
        }

        /// <summary>
        /// Gets a list of mailboxes that will be blind copied.
        /// </summary>
        public IList<Mailbox> BccRecipients
        {
            get { return bccRecipients; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether read receipt is requested.
        /// </summary>
        public bool IsReadReceiptRequested
        {
            get { return isReadReceiptRequested; }
            set { isReadReceiptRequested = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether delivery receipt is requested.
        /// </summary>
        public bool IsDeliveryReceiptRequested
        {
            get { return isDeliveryReceiptRequested; }
            set { isDeliveryReceiptRequested = value; }
        }

        /// <summary>
        /// Gets or sets the body of the response.
        /// </summary>
        public Body NewBody
        {
            get { return newBody; }
            set { newBody = value; }
        }

        /// <summary>
        /// Gets or sets the mailbox of the message sender.
        /// </summary>
        public Mailbox From
        {
            get { return from; }
            set { from = value; }
        }

        /// <summary>
        /// Gets the mailbox of the message receiver.
        /// </summary>
        public Mailbox ReceivedBy
        {
            get { return receivedBy; }
        }

        /// <summary>
        /// Gets the true intended recipient of the original message if different than ReceivedBy mailbox.
        /// </summary>
        public Mailbox ReceivedRepresenting
        {
            get { return receivedRepresenting; }
        }
    }
}
