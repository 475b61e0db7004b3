using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an email address entity.
	/// See http://msdn.microsoft.com/en-us/library/office/jj219003(v=exchg.150).aspx
	/// </summary>
	public class EmailAddressEntity
	{
		private Position position = Position.Other;
		private string emailAddress;

		/// <summary>
		/// Gets the position of the reference of the entity in the body of the parent item.
		/// </summary>
		public Position Position
		{
			get { return position; }
		}

		/// <summary>
		/// Gets an email address.
		/// </summary>
		public string EmailAddress
		{
			get { return emailAddress; }
		}

		public EmailAddressEntity()
		{
		}

		internal EmailAddressEntity(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Position starts as Other and stays Other when the element is missing or empty. Non-empty
		/// text goes to Util.ToPosition for conversion.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
                        position = Util.ToPosition(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					emailAddress = reader.ReadString();
				}

				// The check comes after the field reads, so a closing tag reached through
				// ReadString still ends the loop. An empty <EmailAddressEntity/> leaves both
				// fields at their defaults.
				if (reader.LocalName == "EmailAddressEntity" && reader.NamespaceURI == Util.TYPE_NAMESPACE && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			if (emailAddress != null)
			{
				return emailAddress;
			}
			else
			{
				return base.ToString();
			}
		}
	}
}
