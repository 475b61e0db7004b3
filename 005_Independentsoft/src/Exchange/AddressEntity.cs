namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents account address.
	/// </summary>
	public class AddressEntity
	{
		/// <summary>
		/// Defaults to Other, which is kept when the reply has no Position element or an empty one.
		/// </summary>
		private Independentsoft.Exchange.Position position = Position.Other;
		private System.String address;

		/// <summary>
		/// Creates a new instance of AddressEntity class.
		/// </summary>
		public AddressEntity()
		{
		}

		internal AddressEntity(System.Xml.XmlTextReader reader)
		{
			ParseXmlElement(reader);
		}

		private void ParseXmlElement(System.Xml.XmlTextReader reader)
		{
			// Reads forward until the closing Address tag, so the reader is left on that tag when
			// the constructor returns.
			while(true)
			{	

				if(reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();

					// An empty Position leaves the default in place rather than passing an empty
					// string to the parser.
					if (value != null && value.Length > 0)
					{
						position = Independentsoft.Exchange.FormatProvider.ParsePosition(value);
					}
				}
				else if (reader.IsStartElement())
				{
					
					if(reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						address = reader.ReadString();
					}
				}

				// The loop ends on either the end tag or a self-closing Address element; without
				// this check it would read past the entry.
				if(reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}

		}

		
		/// <summary>
		/// Gets the address position.
		/// </summary>
		public Position Position
		{
			get { return position;}
		}

		/// <summary>
		/// Gets the address.
		/// </summary>
		public System.String Address
		{
			get { return address;}
		}

		/// <summary>
		/// Returns a string that represents the address.
		/// </summary>
		public override System.String ToString()
		{
			// Falls back to the type name when no address was read.
			if(address != null)
			{
				return address;
			}

			return base.ToString();
		}
	}
}
