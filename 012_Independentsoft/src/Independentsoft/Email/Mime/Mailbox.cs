/*
 * Splits a mailbox string into a display name and an address, and formats them back. Formatting
 * wraps the address in entries 36123 and 36119, the same markers that ParseMailbox searches for.
 */
namespace Independentsoft.Email.Mime
{
	public class Mailbox
	{
		private string emailAddress;

		private string name;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string EmailAddress
		{
			get
			{
				return emailAddress;
			}
			set
			{
				emailAddress = value;
			}
		}

		public Mailbox()
		{
		}

		public Mailbox(string emailAddress, string name)
		{
			this.emailAddress = emailAddress;
			this.name = name;
		}

		public Mailbox(string mailbox)
		{
			ParseMailbox(mailbox);
		}

		/// <summary>
		/// Null input returns at once, leaving both fields unchanged; the one-argument constructor
		/// then leaves them null.
		/// </summary>
		internal void ParseMailbox(string mailbox)
		{
			if (mailbox == null)
			{
				return;
			}
			mailbox = mailbox.Trim();
			// Entry 36329 is rewritten to the separator entry 36251 before any search, so the
			// separator split below treats both the same.
			mailbox = mailbox.Replace(StringTable.aap(36329), StringTable.aap(36251));
			int start = mailbox.LastIndexOf(StringTable.aap(36123));
			int end = mailbox.LastIndexOf(StringTable.aap(36119));
			int separator = mailbox.LastIndexOf(StringTable.aap(36251));
			string address = null;
			string displayName = null;
			// If the last start marker is at index 5 and the last end marker at 20, the name is
			// characters 0 to 4 and the address is the 14 characters from 6 to 19. Without such a
			// pair, the whole string becomes the address unless a separator exists. If it does,
			// the string is split at the separator's last occurrence.
			if (start > -1 && end > start)
			{
				displayName = mailbox.Substring(0, start);
				address = mailbox.Substring(start + 1, end - start - 1);
			}
			else if (separator == -1)
			{
				address = mailbox;
			}
			else
			{
				displayName = mailbox.Substring(0, separator);
				address = mailbox.Substring(separator + 1);
			}
			if (displayName != null)
			{
				// Only spaces and double quotes are stripped from the ends of the name; the
				// address is kept as found.
				displayName = displayName.Trim(' ', '"');
			}
			emailAddress = address;
			name = displayName;
		}

		/// <summary>
		/// Null or empty parts are left out. With no name the result is just the wrapped address,
		/// or null if the address is empty too.
		/// </summary>
		public override string ToString()
		{
			string displayName = null;
			string address = null;
			if (name != null && name.Length > 0)
			{
				displayName = StringTable.aap(36125) + name.Trim() + StringTable.aap(36740);
			}
			if (emailAddress != null && emailAddress.Length > 0)
			{
				address = StringTable.aap(36123) + emailAddress.Trim() + StringTable.aap(36119);
			}
			if (displayName != null)
			{
				return displayName + StringTable.aap(36251) + address;
			}
			return address;
		}
	}
}
