/*
 * Holds the mailbox identity of a preview item, read from a Mailbox element by the same
 * forward-walking loop PreviewItem uses and then exposed read-only.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class PreviewItemMailbox
	{
		private string mailboxId;
		private string primarySmtpAddress;		
					
		public PreviewItemMailbox()
		{
		
		}

		internal PreviewItemMailbox(XmlTextReader reader)
		{            
            LoadFromXml(reader);
		}

		private void LoadFromXml(XmlTextReader reader)
		{
			while(true)
			{			
				if(reader.IsStartElement() && EwsUtilities.MailboxIdQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.mailboxId = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.PrimarySmtpAddressQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.primarySmtpAddress = reader.ReadString();
				}
				
				// Stops on the Mailbox end tag or on an empty Mailbox element, leaving the reader
				// there so PreviewItem's loop can test and advance past it.
				if(EwsUtilities.MailboxQName.Equals(reader.LocalName, reader.NamespaceURI) && ((reader.NodeType == XmlNodeType.EndElement) || ((reader.IsEmptyElement) == true)))
				{
					break;
				}	
                reader.Read();	
            }
		}

        /// <summary>
        /// Falls back to the type name when no PrimarySmtpAddress element was read.
        /// </summary>
        public override string ToString()
		{
			if (this.primarySmtpAddress != null)
			{
				return this.primarySmtpAddress;
			}
			else
			{
				return base.ToString();
			}
		}	    															
					
		public string MailboxId
		{
			get{return mailboxId;}
		}
		
		public string PrimarySmtpAddress
		{
			get{return primarySmtpAddress;}
		}	
	}
}
