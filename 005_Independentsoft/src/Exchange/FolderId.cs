namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a folder identifier.
	/// </summary> 
	public class FolderId : Id
	{
		/// <summary>
		/// Creates a new instance of FolderId class.
		/// </summary>
		public FolderId()
		{
		}

		/// <summary>
		/// Creates a new instance of FolderId class with specified identifier.
		/// </summary>
		/// <param name="id">Folder identifier.</param>
		public FolderId(System.String id)
		{
			this.id = id;
		}

		/// <summary>
		/// Creates a new instance of FolderId class with specified identifier and change key.
		/// </summary>
		/// <param name="id">Folder identifier.</param>
		/// <param name="changeKey">Change key value.</param>
		public FolderId(System.String id, System.String changeKey)
		{
			this.id = id;
			this.changeKey = changeKey;
		}

		internal FolderId(System.Xml.XmlTextReader reader, System.String tagName)
		{
			ParseXmlElement(reader, tagName);
		}

		private void ParseXmlElement(System.Xml.XmlTextReader reader, System.String tagName)
		{
			// Attributes are read before the loop moves the reader off the start element; read
			// later, they would come back null.
			id = reader.GetAttribute("Id");
			changeKey = reader.GetAttribute("ChangeKey");

			while(true)
			{
				// Stops on the closing tag named by the caller, or at once when the element is
				// self-closing, so one parser serves any tag name.
				if(reader.LocalName == tagName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		internal virtual System.String GetXml()
		{
			return GetBaseXml("t:FolderId");
		}


		/// <summary>
		/// Attributes whose value is null are left out, so an empty identifier gives a bare
		/// self-closing element. The values go into the quotes exactly as stored.
		/// </summary>
		internal System.String GetBaseXml(System.String tagName)
		{
			System.String xml = "";

			if(id != null)
			{
				xml = xml + " Id=" + "\"" + id + "\"";
			}

			if(changeKey != null)
			{
				xml = xml + " ChangeKey=" + "\"" + changeKey + "\"";
			}

			string value = @"<" + tagName + xml + @" />";

			return value;
		}

		/// <summary>
		/// Returns a string that represents the folder id.
		/// </summary>
		public override System.String ToString()
		{
			// Returns the identifier when set, or the type name when it is null.
			if(id != null)
			{
				return Id;
			}

			return base.ToString();
		}

		/// <summary>
		/// Gets or sets the folder id.
		/// </summary>
		public virtual System.String Id
		{
			get{ return id;}
			set{id = value;}
		}
	}
}
