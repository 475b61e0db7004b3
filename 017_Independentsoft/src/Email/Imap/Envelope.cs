/*
 * Holds the envelope of one message: date, subject, six address lists, the in-reply-to and message
 * ids and a unique id. The fields are internal and the properties only read them, so the values
 * are filled in by code in the same assembly. ParseAddress turns the text of one IMAP address
 * structure into a list of Mailbox objects.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Email.Mime;

namespace Independentsoft.Email.Imap
{
	public class Envelope
	{
		internal DateTime date;
		internal string subject;
		/// <summary>
		/// Each address list starts empty, and its getter returns this same list object, so changes
		/// made through the property are seen by the envelope.
		/// </summary>
		internal IList<Mailbox> from = new List<Mailbox>();
		internal IList<Mailbox> sender = new List<Mailbox>();
		internal IList<Mailbox> replyTo = new List<Mailbox>();
		internal IList<Mailbox> to = new List<Mailbox>();
		internal IList<Mailbox> cc = new List<Mailbox>();
		internal IList<Mailbox> bcc = new List<Mailbox>();
		internal string inReplyTo;
		internal string messageID;
		internal int uniqueID;

		public	DateTime Date
		{
			get
			{
				return date;
			}
		}

		public	string Subject
		{
			get
			{
				return subject;
			}
		}

		public	IList<Mailbox> From
		{
			get
			{
				return from;
			}
		}

		public	IList<Mailbox> Sender
		{
			get
			{
				return sender;
			}
		}

		public	IList<Mailbox> ReplyTo
		{
			get
			{
				return replyTo;
			}
		}

		public	IList<Mailbox> To
		{
			get
			{
				return to;
			}
		}

		public	IList<Mailbox> Cc
		{
			get
			{
				return cc;
			}
		}

		public	IList<Mailbox> Bcc
		{
			get
			{
				return bcc;
			}
		}

		public	string InReplyTo
		{
			get
			{
				return inReplyTo;
			}
		}

		public	string MessageID
		{
			get
			{
				return messageID;
			}
		}

		public	int UniqueID
		{
			get
			{
				return uniqueID;
			}
		}

		public Envelope()
		{

		}

		/// <summary>
		/// Reads the four address fields in order: display name, route, mailbox name and host. Each
		/// field is either NIL or a double-quoted string. If both mailbox name and host are found,
		/// they are joined as name@host and used with the display name. Otherwise the leftover text
		/// goes to the one-argument Mailbox constructor. The list holds at most one entry. Example:
		/// "Team" NIL "user" "host" gives Mailbox("user@host", "Team").
		/// </summary>
		internal static IList<Mailbox> ParseAddress(string text)
		{
			string displayName = null;
			string adlass = null;
			string mailboxName = null;
			string mailboxDomain = null;

			text = text.Trim();

			// Substring(4) drops the NIL and the single separator after it.
			if(text.StartsWith("NIL"))
			{
				text = text.Substring(4);
			}
			else
			{
				int firstIndex = text.IndexOf('"');
				if(firstIndex > -1)
				{
					int secondIndex = text.IndexOf('"', firstIndex + 1);
					if(secondIndex > firstIndex)
					{
						displayName = text.Substring(firstIndex + 1, (secondIndex - 1) - firstIndex);

						// Removing the name's length plus two cuts the name and both quotes, which
						// assumes the quote was the first character. For "Team" NIL "user" "host"
						// the rest is  NIL "user" "host".
						text = text.Substring(displayName.Length + 2);
					}
				}
			}

			if(displayName != null)
			{
				displayName = displayName.Trim();

				// A quoted "NIL" is treated the same as a bare NIL.
				if(displayName == "NIL")
				{
					displayName = null;
				}
			}

			text = text.Trim();

			if(text.StartsWith("NIL"))
			{
				text = text.Substring(4);
			}
			else
			{
				int firstIndex = text.IndexOf('"');
				if(firstIndex > -1)
				{
					int secondIndex = text.IndexOf('"', firstIndex + 1);
					if(secondIndex > firstIndex)
					{
						adlass = text.Substring(firstIndex + 1, (secondIndex - 1) - firstIndex);

						text = text.Substring(adlass.Length + 2);
					}
				}
			}

			if(text.StartsWith("NIL"))
			{
				text = text.Substring(4);
			}
			else
			{
				int firstIndex = text.IndexOf('"');
				int secondIndex = text.IndexOf('"', firstIndex + 1);
				if(secondIndex > firstIndex)
				{
					mailboxName = text.Substring(firstIndex + 1, (secondIndex - 1) - firstIndex);
					
					text = text.Substring(mailboxName.Length + 2);
				}
			}

			if(!text.StartsWith("NIL"))
			{
				int firstIndex = text.IndexOf('"');
				int secondIndex = text.IndexOf('"', firstIndex + 1);
				if(secondIndex > firstIndex)
				{
					mailboxDomain = text.Substring(firstIndex + 1, (secondIndex - 1) - firstIndex);
				}
			}

			string address = null;
			Mailbox mailbox = null;

			if(mailboxName != null && mailboxDomain != null)
			{
				address = mailboxName + "@" + mailboxDomain;
				mailbox = new Mailbox(address, displayName);
			}
			else if(text != null)
			{
				mailbox = new Mailbox(text);
			}

			IList<Mailbox> list = new List<Mailbox>();

			if(mailbox != null)
			{
				list.Add(mailbox);
			}

			return list;
		}
	}
}
