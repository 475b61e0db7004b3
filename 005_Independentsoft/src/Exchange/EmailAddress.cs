/*
 * Holds a display name, address and routing type, which are set through the constructors or
 * properties or read from an XmlTextReader, and writes them back as XML. Parse stops at the
 * element name the caller passes in, so one class can read any wrapper element. ToXml writes only
 * the fields that are not null.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an email address.
	/// </summary>
	public class EmailAddress
	{
		private string name;
		private string address;
		private string routingType;

		/// <summary>
		/// Gets or sets the display name associated with an email address.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the email address.
		/// </summary>
		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		/// <summary>
		/// Gets or sets the routing type associated with an email address.
		/// </summary>
		public string RoutingType
		{
			get { return routingType; }
			set { routingType = value; }
		}
		
		public EmailAddress()
		{

		}

		public EmailAddress(string address)
		{
			this.address = address;
		}

		public EmailAddress(string address, string name)
		{
			this.address = address;
			this.name = name;
		}

		public EmailAddress(string address, string name, string routingType)
		{
			this.address = address;
			this.name = name;
			this.routingType = routingType;
		}

		internal EmailAddress(XmlTextReader reader, string localName)
		{
			Parse(reader, localName);
		}

		/// <summary>
		/// Reads children until the reader sits on the end tag, or the empty tag, named by
		/// localName in the type namespace. It leaves the reader there and skips unknown children.
		/// </summary>
		private void Parse(XmlTextReader reader, string localName)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					name = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					address = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "RoutingType" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					routingType = reader.ReadString();
				}

				// For an empty wrapper element this check is true on the first pass, so no fields
				// are read.
				if (reader.LocalName == localName && reader.NamespaceURI == Util.TYPE_NAMESPACE && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// The tag is written as given, without escaping. For example, ToXml("t:From") with only
		/// the address "a@b" set gives
		/// "&lt;t:From&gt;&lt;t:EmailAddress&gt;a@b&lt;/t:EmailAddress&gt;&lt;/t:From&gt;".
		/// </summary>
		internal string ToXml(string tag)
		{
			string value = "<" + tag + ">";

			if (name != null)
			{
				value = value + "<t:Name>" + Util.EncodeXmlValue(name) + "</t:Name>";
			}

			if (address != null)
			{
				value = value + "<t:EmailAddress>" + Util.EncodeXmlValue(address) + "</t:EmailAddress>";
			}

			if (routingType != null)
			{
				value = value + "<t:RoutingType>" + Util.EncodeXmlValue(routingType) + "</t:RoutingType>";
			}
			
			value = value + "</" + tag + ">";
			return value;
		}

		/// <summary>
		/// When address is null this returns the type name, even if name is set.
		/// </summary>
		public override string ToString()
		{
			if (address != null)
			{
				return address;
			}
			
			return base.ToString();
		}

	}
}
