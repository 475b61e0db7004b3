/*
 * Reads a mailbox value together with the list of attribution strings attached to it, from XML
 * wrapped in a MailboxAttributedValue element. The mailbox part is passed to Mailbox parsing with
 * "Value" as its stop element.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class MailboxAttributedValue
	{
		private Mailbox mailbox;
		/// <summary>
		/// Initialised at construction so the getter never returns null. It stays empty when no
		/// Attributions element is read.
		/// </summary>
		private IList<string> attributions = new List<string>();

		public MailboxAttributedValue()
		{
		}

		internal MailboxAttributedValue(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == Namespace.T)
				{
					mailbox = new Mailbox(reader, "Value");
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attributions" && reader.NamespaceURI == Namespace.T)
				{
					// Collects the text of each Attribution child in document order. The loop
					// stops on the Attributions end tag or on an empty Attributions element, and
					// the outer loop then continues.
					while (true)
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "Attribution" && reader.NamespaceURI == Namespace.T)
							{
								string val = reader.ReadString();
								attributions.Add(val);
							}
						}

						if (reader.LocalName == "Attributions" && reader.NamespaceURI == Namespace.T)
						{
							if (reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							else if (reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}

				if (reader.LocalName == "MailboxAttributedValue" && reader.NamespaceURI == Namespace.T)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public Mailbox Value
		{
			get
			{
				return mailbox;
			}
		}

		public IList<string> Attributions
		{
			get
			{
				return attributions;
			}
		}
	}
}
