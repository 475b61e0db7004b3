namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents alternate identifier.
	/// </summary>
	public class AlternateId : SourceId
	{
		/// <summary>
		/// EntryId is the default format when none is given or when the reply has no Format
		/// attribute.
		/// </summary>
		private IdFormat format = IdFormat.EntryId;
		private System.String id;
		private System.String itemId;
		private System.String folderId;
		private System.String mailbox;

		/// <summary>
		/// Creates a new instance of AlternateId class.
		/// </summary>
		public AlternateId()
		{
		}

		/// <summary>
		/// Creates a new instance of AlternateId class with specified format, identifier and mailbox.
		/// </summary>
		/// <param name="format">Identifier format.</param>
		/// <param name="id">Identifier.</param>
		/// <param name="mailbox">Mailbox.</param>
		public AlternateId(IdFormat format, System.String id, System.String mailbox)
		{
			this.format = format;
			this.mailbox = mailbox;
			this.id = id;
		}
		
		internal AlternateId(System.Xml.XmlTextReader reader)
		{
			ParseXmlElement(reader);
		}

		private void ParseXmlElement(System.Xml.XmlTextReader reader)
		{
			// Attributes must be read while the reader still sits on the start element, before the
			// loop below moves it.
			id = reader.GetAttribute("Id");
			itemId = reader.GetAttribute("ItemId");
			folderId = reader.GetAttribute("FolderId");

			System.String attributeValue = reader.GetAttribute("Format");

			if(attributeValue != null && attributeValue.Length > 0)
			{
				format = Independentsoft.Exchange.FormatProvider.ParseIdFormat(attributeValue);
			}

			while(true)
			{
				// Matches the messages namespace, not the types namespace, so the parser stops
				// only on the AlternateId tag in that namespace.
				if(reader.LocalName == "AlternateId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Writes only Format, Id and Mailbox. ItemId and FolderId are filled only by parsing and
		/// are never sent.
		/// </summary>
		internal override System.String GetXml()
		{
			System.String xml = "";

			xml = xml + @"<t:AlternateId";
						
			// Format is always written, even when it is still the default.
			xml = xml + " Format=" + "\"" + Independentsoft.Exchange.FormatProvider.GetStringFromIdFormat(format) + "\"";

			if(id != null)
			{
				// Id and Mailbox pass through EncodeURL before being placed inside the attribute
				// quotes.
				xml = xml + " Id=" + "\"" + Independentsoft.Exchange.FormatProvider.EncodeURL(id) + "\"";
			}
			
			if(mailbox != null)
			{
				xml = xml + " Mailbox=" + "\"" + Independentsoft.Exchange.FormatProvider.EncodeURL(mailbox) + "\"";
			}

			xml = xml + " />";

			return xml;
		}

		/// <summary>
		/// Gets or sets the identifier format.
		/// </summary>
		public IdFormat Format
		{
			get{ return format;}
			set{format = value;}
		}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		public System.String Id
		{
			get{ return id;}
			set{id = value;}
		}

		/// <summary>
		/// Gets the item id to be converted.
		/// </summary>
		public System.String ItemId
		{
			get{ return itemId;}
		}

		/// <summary>
		/// Gets the folder id to be converted. 
		/// </summary>
		public System.String FolderId
		{
			get{ return folderId;}
		}
	
		/// <summary>
		/// Gets or sets the mailbox.
		/// </summary>
		public System.String Mailbox
		{
			get{ return mailbox;}
			set{mailbox = value;}
		}
	}
}
