using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// An internet mail message: a MIME entity with the address, subject and date headers read
    /// into typed properties.
    /// </summary>
    public class Message : BodyPart
    {
        private Mailbox from;
        private Mailbox sender;
        private IList<Mailbox> to = new List<Mailbox>();
        private IList<Mailbox> cc = new List<Mailbox>();
        private IList<Mailbox> bcc = new List<Mailbox>();
        private IList<Mailbox> replyTo = new List<Mailbox>();

        public Message()
        {
        }

        /// <summary>
        /// Parses a message from its bytes.
        /// </summary>
        public Message(byte[] buffer)
        {
            Parse(buffer);

            from = GetMailbox(StandardHeader.From);
            sender = GetMailbox(StandardHeader.Sender);
            to = GetMailboxes(StandardHeader.To);
            cc = GetMailboxes(StandardHeader.Cc);
            bcc = GetMailboxes(StandardHeader.Bcc);
            replyTo = GetMailboxes(StandardHeader.ReplyTo);
        }

        public Mailbox From
        {
            get { return from; }
            set { from = value; }
        }

        public Mailbox Sender
        {
            get { return sender; }
            set { sender = value; }
        }

        public IList<Mailbox> To
        {
            get { return to; }
        }

        public IList<Mailbox> Cc
        {
            get { return cc; }
        }

        public IList<Mailbox> Bcc
        {
            get { return bcc; }
        }

        public IList<Mailbox> ReplyTo
        {
            get { return replyTo; }
        }

        /// <summary>
        /// The subject, with encoded words decoded. Text that is not ASCII is written as encoded
        /// words in UTF-8.
        /// </summary>
        public string Subject
        {
            get
            {
                string value = GetHeaderValue(StandardHeader.Subject);

                if (value == null)
                {
                    return null;
                }

                HeaderEncoding headerEncoding = HeaderEncoding.QuotedPrintable;
                return MimeUtil.DecodeHeader(value, ref headerEncoding);
            }
            set
            {
                if (value != null && MimeUtil.HasNonAscii(value))
                {
                    value = MimeUtil.EncodeHeader(value, "utf-8", HeaderEncoding.Binary).Trim();
                }

                SetHeaderValue(StandardHeader.Subject, value);
            }
        }

        public string MessageID
        {
            get { return GetHeaderValue(StandardHeader.MessageID); }
            set { SetHeaderValue(StandardHeader.MessageID, value); }
        }

        /// <summary>
        /// The date header; DateTime.MinValue when there is none.
        /// </summary>
        public DateTime Date
        {
            get
            {
                string value = GetHeaderValue(StandardHeader.Date);
                return value != null ? MimeUtil.ParseDate(value) : DateTime.MinValue;
            }
            set
            {
                string zone = value.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "");
                SetHeaderValue(StandardHeader.Date, value.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + zone);
            }
        }

        /// <summary>
        /// Returns the attachments of all parts; inline parts too when includeInline is true.
        /// </summary>
        public Attachment[] GetAttachments(bool includeInline)
        {
            List<Attachment> list = new List<Attachment>();
            AddAttachments(list, includeInline);
            return list.ToArray();
        }

        /// <summary>
        /// A file name for the message: its subject with path and wildcard characters replaced by
        /// underscores, or "Message" when it has none, and the .eml extension.
        /// </summary>
        public string GetFileName()
        {
            string name = Subject;

            if (name == null || name.Trim().Length == 0)
            {
                name = "Message";
            }

            foreach (char c in new char[] { '\\', '/', ':', '|', '<', '>', '"', '*', '?', '\r', '\n', '\t' })
            {
                name = name.Replace(c, '_');
            }

            return name.Trim() + ".eml";
        }

        private Mailbox GetMailbox(StandardHeader name)
        {
            string value = GetHeaderValue(name);
            return value != null ? new Mailbox(value) : null;
        }

        private IList<Mailbox> GetMailboxes(StandardHeader name)
        {
            string value = GetHeaderValue(name);
            return value != null ? MimeUtil.ParseMailboxes(value) : new List<Mailbox>();
        }

        /// <summary>
        /// The address headers are written from the typed properties, then the other headers.
        /// </summary>
        internal override void WriteHeaders(StringBuilder builder)
        {
            SetAddressHeader(StandardHeader.From, from != null ? new Mailbox[] { from } : new Mailbox[0]);
            SetAddressHeader(StandardHeader.Sender, sender != null ? new Mailbox[] { sender } : new Mailbox[0]);
            SetAddressHeader(StandardHeader.To, to);
            SetAddressHeader(StandardHeader.Cc, cc);
            SetAddressHeader(StandardHeader.Bcc, bcc);
            SetAddressHeader(StandardHeader.ReplyTo, replyTo);

            base.WriteHeaders(builder);
        }

        private void SetAddressHeader(StandardHeader name, IList<Mailbox> mailboxes)
        {
            string value = "";

            for (int i = 0; i < mailboxes.Count; i++)
            {
                if (mailboxes[i] != null)
                {
                    value += mailboxes[i].ToString();
                }

                if (i < mailboxes.Count - 1)
                {
                    value += ", ";
                }
            }

            SetHeaderValue(name, value.Length > 0 ? value : null);
        }
    }
}
