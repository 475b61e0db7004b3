/*
 * Reads the Mailbox child of a preview item, namely its id and primary SMTP address, from the same
 * forward-only reader that PreviewItem uses. It stops on the Mailbox end tag so the caller's loop
 * can continue from there.
 */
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

		internal PreviewItemMailbox(XmlTextReader xmlReader)
		{
			Load(xmlReader);
		}

		private void Load(XmlTextReader reader)
		{
			// An empty <Mailbox/> breaks on the first pass, leaving both fields null. Unknown
			// children are skipped one node at a time.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "MailboxId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mailboxId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "PrimarySmtpAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					primarySmtpAddress = reader.ReadString();
				}

				if (reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}


		public override string ToString()
		{
			// With no address read, the base method returns the type name.
			if (primarySmtpAddress != null)
			{
				return primarySmtpAddress;
			}
			
			return base.ToString();
		}

		public string MailboxId
		{
			get { return mailboxId; }
		}

		public string PrimarySmtpAddress
		{
			get { return primarySmtpAddress; }
		}
	}
}
