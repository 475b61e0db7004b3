/*
 * Holds one match from a name lookup: the mailbox and contact read from the child elements of a
 * Resolution element in the types namespace, with the mailbox also serving as its text form.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a matching contact in the directory service.
	/// </summary>
	public class Resolution
	{
		private Mailbox mailbox;
		private Contact contact;

		public Resolution ()
		{
			
		}

        internal Resolution(XmlTextReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Reads forward until the reader sits on the Resolution end tag or on a self-closing
        /// Resolution, and leaves it there for the caller; Mailbox and Contact read their own
        /// subtrees from the same reader.
        /// </summary>
        private void Parse(XmlTextReader reader)
		{
			while(true)
			{
                if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Tags.typesNamespace)
				{
					mailbox = new Mailbox(reader);
				}
                else if (reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == Tags.typesNamespace)
				{
					contact = new Contact(reader);
				}
				
                if(reader.LocalName == "Resolution" && reader.NamespaceURI == Tags.typesNamespace)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;  
					}
				}

                reader.Read();
			}
		}
		
		public override string ToString()
		{
			if(mailbox != null)
			{
				return mailbox.ToString();
			}
			
			return base.ToString();
		}

        /// <summary>
        /// Gets the resolved mailbox of the user.
        /// </summary>
        public Mailbox Mailbox
		{
			get
			{
				return mailbox;
			}
		}

        /// <summary>
        /// Gets the contact for the user.
        /// </summary>
		public Contact Contact
		{
			get
			{
				return contact;
			}
		}
	}
}
