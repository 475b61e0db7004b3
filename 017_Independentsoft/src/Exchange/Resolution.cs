/*
 * Holds one name-resolution entry from an Exchange XML response: the Mailbox and the Contact read
 * from inside a Resolution element, both exposed read-only.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class Resolution
	{	
		private Mailbox mailbox;
		private Contact contact; 
		
		public Resolution()
		{
		}

		internal Resolution(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads forward from the current node and hands each Mailbox or Contact start tag to that
		/// type's constructor. It stops at the Resolution end tag, or at once for a self-closing
		/// Resolution, which has no end node.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mailbox = new Mailbox(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contact = new Contact(reader);
				}
								
				if(reader.LocalName =="Resolution" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.IsEmptyElement)
					{
						break;
					}							
				}

				reader.Read();
			}
		}

		/// <summary>
		/// A contact on its own still gives the default type-name text.
		/// </summary>
		public override string ToString()
		{	
			if(mailbox != null)
			{
				return mailbox.ToString();
			}

			return base.ToString();
		}	

		public Mailbox Mailbox
		{
			get{ return mailbox; }
		}

		public Contact Contact
		{
			get{ return contact; }
		}
	};
}
