/*
 * Represents a mailbox address with an optional display name, routing type, mailbox type, item
 * identifier and original display name, and converts it to and from t:-prefixed XML. Parsing walks
 * a reader until the closing tag named by the caller, so the same code reads mailboxes wrapped in
 * differently named elements. ToXml writes only the fields that are set, in a fixed order, inside
 * a tag the caller supplies.
 */
using System;
using System.Security;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class Mailbox
	{
		private string name;
		private string emailAddress;
		private string routingType;
		/// <summary>
		/// None marks the type as unset, so ToXml omits the MailboxType element until a value is
		/// assigned.
		/// </summary>
		private MailboxType type = MailboxType.None;
		private ItemId itemId;
		private string originalDisplayName;

		public Mailbox()
		{
		}

		public Mailbox(string emailAddress)
		{
			this.emailAddress = emailAddress;
		}

		public Mailbox(string emailAddress, string name)
		{
			this.emailAddress = emailAddress;
			this.name = name;
		}

		public Mailbox(string emailAddress, string name, string routingType)
		{
			this.emailAddress = emailAddress;
			this.name = name;
			this.routingType = routingType;
		}

		public Mailbox(string emailAddress, string name, string routingType, MailboxType type)
		{
			this.emailAddress = emailAddress;
			this.name = name;
			this.type = type;
			this.routingType = routingType;
		}

		public Mailbox(ItemId itemId)
		{
			this.itemId = itemId;
		}

		internal Mailbox(XmlTextReader reader)
		{
			Parse(reader, "Mailbox");
		}

		/// <summary>
		/// localName is the wrapper element whose end stops parsing, for example "Value" when
		/// called from MailboxAttributedValue.
		/// </summary>
		internal Mailbox(XmlTextReader reader, string localName)
		{
			Parse(reader, localName);
		}

		private void Parse(XmlTextReader reader, string localName)
		{
			// Child elements are matched by local name and namespace, and the Read at the end of
			// the loop skips unknown children. An empty MailboxType keeps the previous type.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Namespace.T)
				{
					this.name = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Namespace.T)
				{
					this.emailAddress = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "RoutingType" && reader.NamespaceURI == Namespace.T)
				{
					this.routingType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MailboxType" && reader.NamespaceURI == Namespace.T)
				{
					string val = reader.ReadString();

					if (val != null && val.Length > 0)
					{
						type = Enumeration.ParseMailboxType(val);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Namespace.T)
				{
					// The reader is handed on with "ItemId" as the closing element name for the
					// nested parse.
					this.itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "OriginalDisplayName" && reader.NamespaceURI == Namespace.T)
				{
					this.originalDisplayName = reader.ReadString();
				}

				if (reader.LocalName == localName && reader.NamespaceURI == Namespace.T)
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

		/// <summary>
		/// Text fields pass through SecurityElement.Escape, so characters such as &lt; or &amp;
		/// become entities. The wrapper tag is written as given, without escaping or a prefix. For
		/// example, ToXml("t:Mailbox") with only an address x set gives
		/// "&lt;t:Mailbox&gt;&lt;t:EmailAddress&gt;x&lt;/t:EmailAddress&gt;&lt;/t:Mailbox&gt;".
		/// </summary>
		internal string ToXml(string tagName)
		{
			string xml = "<" + tagName + ">";

			if (name != null)
			{
				xml = xml + "<t:Name>" + SecurityElement.Escape(name) + "</t:Name>";
			}

			if (emailAddress != null)
			{
				xml = xml + "<t:EmailAddress>" + SecurityElement.Escape(emailAddress) + "</t:EmailAddress>";
			}

			if (routingType != null)
			{
				xml = xml + "<t:RoutingType>" + SecurityElement.Escape(routingType) + "</t:RoutingType>";
			}

			if (type != MailboxType.None)
			{
				// The enum name is written through ToString and is not escaped.
				xml = xml + "<t:MailboxType>" + type.ToString() + "</t:MailboxType>";
			}

			if (itemId != null)
			{
				xml += itemId.GetItemString();
			}

			if (originalDisplayName != null)
			{
				xml = xml + "<t:OriginalDisplayName>" + SecurityElement.Escape(originalDisplayName) + "</t:OriginalDisplayName>";
			}

			xml = xml + "</" + tagName + ">";

			return xml;
		}

		/// <summary>
		/// Uses the unprefixed tag name "Mailbox".
		/// </summary>
		public override string ToString()
		{
			return ToXml("Mailbox");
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

		public string RoutingType
		{
			get
			{
				return routingType;
			}
			set
			{
				routingType = value;
			}
		}

		public MailboxType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public ItemId ItemId
		{
			get
			{
				return itemId;
			}
			set
			{
				itemId = value;
			}
		}

		public string OriginalDisplayName
		{
			get
			{
				return originalDisplayName;
			}
			set
			{
				originalDisplayName = value;
			}
		}
	}
}
