namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an address list identifier.
	/// </summary> 
	public class AddressListId : FolderId
	{
		/// <summary>
		/// Creates a new instance of AddressListId class.
		/// </summary>
		public AddressListId()
		{
		}

		/// <summary>
		/// Creates a new instance of AddressListId class with specified identifier.
		/// </summary>
		/// <param name="id">Address list identifier.</param>
		public AddressListId(System.String id)
		{
			this.id = id;
		}

		/// <summary>
		/// Gets or sets the address list id.
		/// </summary>
		public override System.String Id
		{
			get{ return id;}
			set{id = value;}
		}

		/// <summary>
		/// Uses its own parser, which reads only Id, so ChangeKey stays null for address lists.
		/// </summary>
		internal AddressListId(System.Xml.XmlTextReader reader, System.String tagName)
		{
			ParseXmlElement(reader, tagName);
		}

		private void ParseXmlElement(System.Xml.XmlTextReader reader, System.String tagName)
		{
			id = reader.GetAttribute("Id");

			while(true)
			{
				if(reader.LocalName == tagName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Overrides the folder form so that no ChangeKey attribute is written, even when one was
		/// set through the base property.
		/// </summary>
		internal override System.String GetXml()
		{
			return GetAddressListXml("t:AddressListId");
		}

		/// <summary>
		/// Writes only the Id attribute; a null Id gives a bare element.
		/// </summary>
		internal System.String GetAddressListXml(System.String tagName)
		{
			System.String xml = "";

			if(id != null)
			{
				xml = xml + " Id=" + "\"" + id + "\"";
			}

			string value = @"<" + tagName + xml + @" />";

			return value;
		}

		/// <summary>
		/// Returns a string that represents the address list id.
		/// </summary>
		public override System.String ToString()
		{
			if(id != null)
			{
				return Id;
			}

			return base.ToString();
		}
	}
}
