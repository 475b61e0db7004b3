/*
 * Parses and formats one mail recipient as a display name plus an address. Parse accepts "Name"
 * <address> or Name, address, where a semicolon counts as a comma, and ToString writes the
 * quoted-name form back.
 */
namespace Independentsoft.Webdav.Exchange
{
	internal class RecipientMailbox
	{
		private string address;
		private string name;
		
		internal RecipientMailbox()
		{		
		}

		internal RecipientMailbox(string address, string name)
		{
			this.address = address;
			this.name    = name;
		}
		
		internal RecipientMailbox(string mailbox)
		{
			Parse(mailbox);
		}

		/// <summary>
		/// A null input returns at once and leaves the current fields unchanged.
		/// </summary>
		internal void Parse(string mailbox)
		{
			if(mailbox == null)
			{
				return;
			}

			mailbox = mailbox.Trim();
			mailbox = mailbox.Replace(";", ",");

			// Last occurrences are used, so with several commas everything before the final comma
			// becomes the name.
			int position         = mailbox.LastIndexOf("<");
			int closeTagPosition = mailbox.LastIndexOf(">");
			int commaPosition    = mailbox.LastIndexOf(",");

			string address = null;
			string name    = null;

			// Example: "Team" <box> gives the name "Team" (after the trim below) and the address
			// box.
			if(position > -1 && closeTagPosition > position)
			{
				name    = mailbox.Substring(0, position);
				address = mailbox.Substring(position + 1, closeTagPosition - position - 1);
			}
			else
			{
				if(commaPosition == -1)
				{
					address = mailbox;
				}
				else
				{
					// Example: Team, box gives the name Team and the address " box". The leading
					// space stays until ToString trims it.
					name    = mailbox.Substring(0, commaPosition);
					address = mailbox.Substring(commaPosition + 1);
				}
			}	
		
			if(name != null)
			{
				name = name.Trim(new char[]{' ', '"'});
			}

			// Stray angle brackets, as in a bare <box with no closing bracket, are dropped.
			address = address.Replace("<", "");
			address = address.Replace(">", "");

			// With no usable name, the address is used as the name.
			if(name == null || name.Length == 0)
			{
				name = address;
			}

			this.address = address;
			this.name    = name;
		}


		public override string ToString()
		{
			string mailbox = null;
			string addressPart = null;

			if(name != null && name.Length > 0)
			{
				mailbox = "\"" + name.Trim() + "\" ";
			}

			if(address != null && address.Length > 0)
			{
				addressPart = "<" + address.Trim() + ">";
			}

			// Without a name only <address> is returned. With neither part set, the result is
			// null.
			if(mailbox != null)
			{
				return mailbox + addressPart;
			}
			else
			{
				return addressPart;
			}
			
		}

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

		public string Address
		{
			get
			{
				return address; 
			}
			set
			{ 
				address = value; 
			}
		}
	}
}
