using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Contains information about a recipient that is identified as one that was not able to receive a meeting invitation or new time proposal.
	/// </summary>
	public class InvalidRecipient
	{
		private string smtpAddress;
		private InvalidRecipientResponseCode responseCode;
		private string messageText;

		/// <summary>
		/// Instances are created only inside the library, normally from a server reply.
		/// </summary>
		internal InvalidRecipient()
		{
		}

		/// <summary>
		/// The reader must be on or inside the InvalidRecipient element; parsing consumes it up to
		/// its end tag.
		/// </summary>
		internal InvalidRecipient(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Reads child elements in any order until the closing InvalidRecipient tag. Unknown
			// children are stepped over.
			while (true)
			{
				// Only elements in the types namespace are read; the same local names from other
				// namespaces are skipped.
				if (reader.IsStartElement() && reader.LocalName == "SmtpAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString consumes the text content and moves the reader past it, so the
					// end-of-element check below still sees the right node.
					smtpAddress = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string stringValue = reader.ReadString();

					// An empty ResponseCode leaves the enum at its default value rather than being
					// converted.
					if (stringValue != null && stringValue.Length > 0)
					{
						responseCode = EnumConverter.ParseInvalidRecipientResponseCode(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					messageText = reader.ReadString();
				}

				// A self-closing InvalidRecipient element ends the loop as well, because no end
				// tag follows it.
				if (reader.LocalName == "InvalidRecipient" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		/// <summary>
		/// Gets the SMTP address of the recipient.
		/// </summary>
		public string SmtpAddress
		{
			get { return smtpAddress; }
		}

		/// <summary>
		/// Gets the resonse code returned from the server.
		/// </summary>
		public InvalidRecipientResponseCode ResponseCode
		{
			// Holds the enum default when the reply had no ResponseCode or an empty one.
			get { return responseCode; }
		}

		/// <summary>
		/// Gets the textual information about the response code.
		/// </summary>
		public string MessageText
		{
			get { return messageText; }
		}
	}
}
